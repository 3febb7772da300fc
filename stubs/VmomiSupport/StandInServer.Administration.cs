// The server stand-in's administration state and work: the privileges (from the privilege ids),
// the roles, the permissions, the user directory with its local accounts, the sessions and the
// message of the day, the licence state (the licence server always refuses) and the logs with the
// log bundles made from them. The state is read from stubs/Server/inventory.xml (the roles,
// permissions, directory, sessions, message, licenses and logs sections) and from the settings'
// user; calls change it and raise the property changes the client listens for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Fault;
using static Vmomi.Core.PropertyCollector;
using LocalAccountManager = Vmomi.Host.LocalAccountManager;
using Permission = Vmomi.AuthorizationManager.Permission;
using PermissionArray = Vmomi.AuthorizationManager.PermissionArray;
using Role = Vmomi.AuthorizationManager.Role;
using RoleArray = Vmomi.AuthorizationManager.RoleArray;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Declarations

      /// <summary>A user or group of the directory.</summary>
      private class Account
      {
         public string Name;
         public string FullName;
         public int Id;
         public bool IsGroup;
         public bool ShellAccess;
         public string Password;
         public List<string> Groups = new List<string>();
      }

      /// <summary>One log of the server (Host null) or of a host.</summary>
      private class LogFile
      {
         public string Key;
         public string FileName;
         public string Label;
         public HostSystem Host;
         public List<string> Lines = new List<string>();
      }

      private readonly List<Permission> mPermissions = new List<Permission>();
      private readonly List<Account> mAccounts = new List<Account>();
      private readonly List<LogFile> mLogFiles = new List<LogFile>();
      private readonly List<LicenseManager.FeatureInfo> mLicenseFeatures = new List<LicenseManager.FeatureInfo>();
      private string[] mPrivilegeIds = new string[0];

      /// <summary>The files the server hands out for download (log bundles), by URL path.</summary>
      private static readonly Dictionary<string, byte[]> sDownloads = new Dictionary<string, byte[]>();

      #endregion

      #region Loading

      /// <summary>Reads the administration sections of the data file and makes their managers.</summary>
      private void LoadAdministration(XElement data)
      {
         Content.LicenseManager = Add(new LicenseManager(mService, "LicenseManager"));
         Content.DiagnosticManager = Add(new DiagnosticManager(mService, "DiagMgr"));
         Content.UserDirectory = Add(new UserDirectory(mService, "UserDirectory"));
         Content.AccountManager = Add(new LocalAccountManager(mService, "LocalAccountManager"));
         Capability capability = new Capability();
         capability.UserShellAccessSupported = true;
         ServiceInstance.SetProperty("capability", capability);

         LoadPrivileges();
         LoadRoles(data.Element("roles"));
         LoadDirectory(data.Element("directory"));
         LoadPermissions(data.Element("permissions"));
         LoadSessions(data.Element("sessions"));
         Content.SessionManager.SetProperty("message", ((string)data.Element("message") ?? "").Trim());
         LoadLicenses(data.Element("licenses"));
         LoadLogs(data.Element("logs"));
      }

      private static IEnumerable<XElement> Children(XElement section, string name)
      {
         return section == null ? Enumerable.Empty<XElement>() : section.Elements(name);
      }

      /// <summary>
      /// The privileges are the ids of VmomiSupport.PrivilegeIds; their labels and groups are made
      /// from the dotted ids ("Host.Config.Memory": group "Host.Config", label "Memory").
      /// </summary>
      private void LoadPrivileges()
      {
         List<string> ids = new List<string>();
         CollectPrivilegeIds(typeof(PrivilegeIds), ids);
         ids.Sort(StringComparer.Ordinal);
         mPrivilegeIds = ids.Distinct().ToArray();

         AuthorizationManager.PrivilegeArray list = new AuthorizationManager.PrivilegeArray();
         ElementDescriptionArray privileges = new ElementDescriptionArray();
         SortedSet<string> groups = new SortedSet<string>(StringComparer.Ordinal);
         foreach (string id in mPrivilegeIds)
         {
            int dot = id.LastIndexOf('.');
            string group = id.Substring(0, dot);
            string name = id.Substring(dot + 1);
            AuthorizationManager.Privilege privilege = new AuthorizationManager.Privilege();
            privilege.PrivId = id;
            privilege.Name = name;
            privilege.PrivGroupName = group;
            list.Append(privilege);
            privileges.Append(Element(id, LabelWords(name), string.Format("{0}: {1}", LabelWords(group.Replace(".", " ")), LabelWords(name))));
            for (int i = group.IndexOf('.'); i >= 0; i = group.IndexOf('.', i + 1))
            {
               groups.Add(group.Substring(0, i));
            }
            groups.Add(group);
         }
         ElementDescriptionArray groupDescriptions = new ElementDescriptionArray();
         foreach (string group in groups)
         {
            string label = LabelWords(group.Substring(group.LastIndexOf('.') + 1));
            groupDescriptions.Append(Element(group, label, label));
         }
         AuthorizationDescription description = new AuthorizationDescription();
         description.Privilege = privileges;
         description.PrivilegeGroup = groupDescriptions;
         Content.AuthorizationManager.SetProperty("privilegeList", list);
         Content.AuthorizationManager.SetProperty("description", description);
      }

      private static void CollectPrivilegeIds(Type type, List<string> ids)
      {
         foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
         {
            PrivilegeId id = field.GetValue(null) as PrivilegeId;
            if (id != null) ids.Add(id.Value);
         }
         foreach (Type nested in type.GetNestedTypes())
         {
            CollectPrivilegeIds(nested, ids);
         }
      }

      private static ElementDescription Element(string key, string label, string summary)
      {
         ElementDescription e = new ElementDescription();
         e.Key = key;
         e.Label = label;
         e.Summary = summary;
         return e;
      }

      /// <summary>"ModifyPermissions" gives "Modify permissions", "CPUCount" gives "CPU count".</summary>
      private static string LabelWords(string name)
      {
         StringBuilder sb = new StringBuilder();
         for (int i = 0; i < name.Length; i++)
         {
            char c = name[i];
            bool boundary = i > 0 && char.IsUpper(c)
               && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1])));
            if (boundary && name[i - 1] != ' ') sb.Append(' ');
            sb.Append(c);
         }
         string[] words = sb.ToString().Split(' ');
         for (int i = 1; i < words.Length; i++)
         {
            if (words[i].Length > 1 && words[i].Skip(1).All(char.IsLower))
            {
               words[i] = words[i].ToLowerInvariant();
            }
         }
         return string.Join(" ", words);
      }

      /// <summary>The privileges a role names: ids, "X.*" for all below X, "*" for all.</summary>
      private string[] ExpandPrivileges(string names)
      {
         List<string> result = new List<string>();
         foreach (string name in (names ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
         {
            if (name == "*")
            {
               result.AddRange(mPrivilegeIds);
            }
            else if (name.EndsWith(".*"))
            {
               string prefix = name.Substring(0, name.Length - 1);
               result.AddRange(mPrivilegeIds.Where(id => id.StartsWith(prefix, StringComparison.Ordinal)));
            }
            else if (mPrivilegeIds.Contains(name))
            {
               result.Add(name);
            }
         }
         return result.Distinct().OrderBy(id => id, StringComparer.Ordinal).ToArray();
      }

      private void LoadRoles(XElement section)
      {
         RoleArray roles = new RoleArray();
         foreach (XElement e in Children(section, "role"))
         {
            Role role = new Role();
            role.RoleId = (int)e.Attribute("id");
            role.Name = (string)e.Attribute("name");
            role.System = (bool?)e.Attribute("system") ?? false;
            role.Info = new Description();
            role.Info.Label = (string)e.Attribute("label") ?? role.Name;
            role.Info.Summary = role.Info.Label;
            role.Privilege = new StringArray(ExpandPrivileges((string)e.Attribute("privileges")));
            roles.Append(role);
         }
         Content.AuthorizationManager.SetProperty("roleList", roles);
      }

      private void LoadDirectory(XElement section)
      {
         foreach (XElement e in Children(section, "group"))
         {
            Account group = new Account();
            group.Name = (string)e.Attribute("name");
            group.FullName = (string)e.Attribute("fullName") ?? "";
            group.Id = (int?)e.Attribute("id") ?? 0;
            group.IsGroup = true;
            mAccounts.Add(group);
         }
         foreach (XElement e in Children(section, "user"))
         {
            Account user = new Account();
            user.Name = (string)e.Attribute("name");
            user.FullName = (string)e.Attribute("fullName") ?? "";
            user.Id = (int?)e.Attribute("id") ?? 0;
            user.ShellAccess = (bool?)e.Attribute("shell") ?? false;
            user.Groups.AddRange(Ids(e, "groups"));
            mAccounts.Add(user);
         }
         // The settings' user is always one of the directory's users.
         string loginUser = (string)mSettings.Attribute("user");
         if (FindAccount(loginUser, false) == null)
         {
            Account user = new Account();
            user.Name = loginUser;
            user.FullName = (string)mSettings.Attribute("fullName") ?? "";
            user.Id = NextAccountId(false);
            mAccounts.Add(user);
         }
      }

      private void LoadPermissions(XElement section)
      {
         foreach (XElement e in Children(section, "permission"))
         {
            ManagedEntity entity = FindById((string)e.Attribute("entity")) as ManagedEntity;
            if (entity == null) continue;
            Permission p = new Permission();
            p.Entity = entity;
            p.Principal = (string)e.Attribute("principal");
            p.Group = (bool?)e.Attribute("group") ?? false;
            p.RoleId = (int)e.Attribute("role");
            p.Propagate = (bool?)e.Attribute("propagate") ?? true;
            mPermissions.Add(p);
         }
         foreach (ManagedEntity entity in mPermissions.Select(p => p.Entity).Distinct().ToList())
         {
            PublishPermissions(entity);
         }
      }

      private void LoadSessions(XElement section)
      {
         UserSessionArray sessions = new UserSessionArray();
         DateTime now = DateTime.Now;
         foreach (XElement e in Children(section, "session"))
         {
            UserSession session = new UserSession();
            session.Key = Guid.NewGuid().ToString();
            session.UserName = (string)e.Attribute("userName");
            session.FullName = (string)e.Attribute("fullName") ?? "";
            session.LoginTime = now.AddMinutes(-((double?)e.Attribute("loggedIn") ?? 0));
            session.LastActiveTime = now.AddMinutes(-((double?)e.Attribute("idle") ?? 0));
            sessions.Append(session);
         }
         Content.SessionManager.SetProperty("sessionList", sessions);
      }

      private void LoadLicenses(XElement section)
      {
         foreach (XElement e in Children(section, "feature"))
         {
            LicenseManager.FeatureInfo feature = new LicenseManager.FeatureInfo();
            feature.Key = (string)e.Attribute("key");
            feature.FeatureName = (string)e.Attribute("name");
            feature.CostUnit_ = (string)e.Attribute("costUnit");
            feature.Edition = (bool?)e.Attribute("edition") ?? false;
            feature.State_ = LicenseManager.FeatureInfo.State.disabled;
            mLicenseFeatures.Add(feature);
         }
         // The licence server can't be reached: the source is the evaluation, with the hours the
         // data file gives it.
         LicenseManager.EvaluationLicense evaluation = LicenseManager.EvaluationLicense.NewInstance();
         evaluation.RemainingHours = section == null ? 0 : (long?)section.Attribute("evaluationHours") ?? 0;
         LicenseManager licenseManager = Content.LicenseManager;
         licenseManager.SetProperty("source", evaluation);
         licenseManager.SetProperty("sourceAvailable", false);
         licenseManager.SetProperty("licensedEdition", section == null ? "" : (string)section.Attribute("edition") ?? "");
      }

      private void LoadLogs(XElement section)
      {
         foreach (XElement e in Children(section, "log"))
         {
            string[] lines = ((string)e ?? "").Replace("\r", "").Trim('\n').Split('\n');
            string[] hostIds = Ids(e, "host");
            IEnumerable<HostSystem> hosts = hostIds.Length == 0
               ? new HostSystem[] { null }
               : hostIds.Select(id => Ref<HostSystem>("HostSystem", id)).Where(h => h != null);
            foreach (HostSystem host in hosts)
            {
               LogFile log = new LogFile();
               log.Key = (string)e.Attribute("key");
               log.FileName = (string)e.Attribute("fileName");
               log.Label = (string)e.Attribute("label") ?? log.FileName;
               log.Host = host;
               log.Lines.AddRange(lines);
               mLogFiles.Add(log);
            }
         }
      }

      private ManagedObject FindById(string id)
      {
         lock (mObjects)
         {
            return mObjects.Values.FirstOrDefault(mo => mo.Id == id);
         }
      }

      /// <summary>Adds the new session to the session list and notes the login in the server log.</summary>
      private void AddSession(UserSession session)
      {
         session.LastActiveTime = session.LoginTime;
         UserSessionArray sessions = Fill(new UserSessionArray(), Sessions());
         sessions.Append(session);
         Content.SessionManager.SetProperty("sessionList", sessions);
         WriteServerLog("info", string.Format("User {0} logged in", session.UserName));
      }

      #endregion

      #region Roles

      private RoleArray Roles()
      {
         return (RoleArray)Content.AuthorizationManager.GetProperty("roleList") ?? new RoleArray();
      }

      private Role FindRole(int roleId)
      {
         return Roles().FirstOrDefault(r => r.RoleId == roleId);
      }

      private StringArray CheckPrivileges(StringArray privIds)
      {
         StringArray result = new StringArray();
         foreach (string id in privIds ?? new StringArray())
         {
            if (!mPrivilegeIds.Contains(id))
            {
               throw new InvalidArgument(string.Format("'{0}' is not a privilege of this server.", id));
            }
            if (!result.Contains(id)) result.Append(id);
         }
         return result;
      }

      private void CheckRoleName(string name, int exceptRoleId)
      {
         string trimmed = name == null ? "" : name.Trim();
         if (trimmed.Length == 0)
         {
            throw new InvalidName("The role name must not be empty.");
         }
         foreach (Role role in Roles())
         {
            if (role.RoleId != exceptRoleId && (role.Name.Trim() == trimmed || role.Info.Label.Trim() == trimmed))
            {
               throw new AlreadyExists(string.Format("A role named '{0}' already exists.", trimmed));
            }
         }
      }

      public int AddRole(string name, StringArray privIds)
      {
         lock (mObjects)
         {
            CheckRoleName(name, int.MinValue);
            Role role = new Role();
            role.RoleId = Math.Max(0, Roles().Select(r => r.RoleId).DefaultIfEmpty(0).Max()) + 1;
            role.Name = name;
            role.Info = new Description();
            role.Info.Label = name;
            role.Info.Summary = name;
            role.Privilege = CheckPrivileges(privIds);
            RoleArray roles = Fill(new RoleArray(), Roles());
            roles.Append(role);
            Content.AuthorizationManager.SetProperty("roleList", roles);
            WriteServerLog("info", string.Format("Role '{0}' added", name));
            return role.RoleId;
         }
      }

      private Role ChangeableRole(int roleId)
      {
         Role role = FindRole(roleId);
         if (role == null)
         {
            throw new NotFound(string.Format("There is no role with id {0}.", roleId));
         }
         if (role.System)
         {
            throw new InvalidArgument(string.Format("The system role '{0}' can't be changed.", role.Info.Label));
         }
         return role;
      }

      public void UpdateRole(int roleId, string newName, StringArray privIds)
      {
         lock (mObjects)
         {
            Role role = ChangeableRole(roleId);
            CheckRoleName(newName, roleId);
            Role changed = (Role)role.Clone();
            changed.Name = newName;
            changed.Info = new Description();
            changed.Info.Label = newName;
            changed.Info.Summary = newName;
            changed.Privilege = CheckPrivileges(privIds);
            Content.AuthorizationManager.SetProperty("roleList", Fill(new RoleArray(), Roles().Select(r => r == role ? changed : r)));
            WriteServerLog("info", string.Format("Role '{0}' changed", newName));
         }
      }

      public void RemoveRole(int roleId, bool failIfUsed)
      {
         lock (mObjects)
         {
            Role role = ChangeableRole(roleId);
            List<Permission> used = mPermissions.Where(p => p.RoleId == roleId).ToList();
            if (used.Count > 0 && failIfUsed)
            {
               throw new RemoveFailed(string.Format("The role '{0}' is used by {1} permission(s).", role.Info.Label, used.Count));
            }
            foreach (Permission p in used)
            {
               mPermissions.Remove(p);
            }
            foreach (ManagedEntity entity in used.Select(p => p.Entity).Distinct())
            {
               PublishPermissions(entity);
            }
            Content.AuthorizationManager.SetProperty("roleList", Fill(new RoleArray(), Roles().Where(r => r != role)));
            WriteServerLog("info", string.Format("Role '{0}' removed", role.Info.Label));
         }
      }

      #endregion

      #region Permissions

      private static Permission Copy(Permission p)
      {
         return (Permission)p.Clone();
      }

      /// <summary>Sets the entity's permission property to the permissions defined on it.</summary>
      private void PublishPermissions(ManagedEntity entity)
      {
         entity.SetProperty("permission", Fill(new PermissionArray(), mPermissions.Where(p => p.Entity == entity).Select(Copy)));
      }

      public PermissionArray RetrieveRolePermissions(int roleId)
      {
         lock (mObjects)
         {
            if (FindRole(roleId) == null)
            {
               throw new NotFound(string.Format("There is no role with id {0}.", roleId));
            }
            return Fill(new PermissionArray(), mPermissions.Where(p => p.RoleId == roleId).Select(Copy));
         }
      }

      /// <summary>
      /// The entity's own permissions and, with inherited, the propagating permissions of the
      /// entities above it (for a virtual machine also above its resource pool); a user or group
      /// keeps the permission nearest to the entity.
      /// </summary>
      public PermissionArray RetrieveEntityPermissions(ManagedEntity entity, bool inherited)
      {
         lock (mObjects)
         {
            if (entity == null || Find(entity.TypeName, entity.Id) == null)
            {
               throw new ManagedObjectNotFound("The object is not in the inventory.");
            }
            PermissionArray result = new PermissionArray();
            HashSet<string> holders = new HashSet<string>();
            List<ManagedEntity> chain = new List<ManagedEntity>();
            chain.Add(entity);
            if (inherited)
            {
               for (ManagedEntity e = entity.GetParent(); e != null; e = e.GetParent()) chain.Add(e);
               VirtualMachine vm = entity as VirtualMachine;
               if (vm != null)
               {
                  for (ManagedEntity e = vm.GetResourcePool(); e != null; e = e.GetParent())
                  {
                     if (!chain.Contains(e)) chain.Add(e);
                  }
               }
            }
            foreach (ManagedEntity e in chain)
            {
               foreach (Permission p in mPermissions.Where(p => p.Entity == e))
               {
                  if (e != entity && !p.Propagate) continue;
                  if (holders.Add((p.Group ? "group:" : "user:") + p.Principal))
                  {
                     result.Append(Copy(p));
                  }
               }
            }
            return result;
         }
      }

      public void SetEntityPermissions(ManagedEntity entity, PermissionArray permissions)
      {
         lock (mObjects)
         {
            if (entity == null || Find(entity.TypeName, entity.Id) == null)
            {
               throw new ManagedObjectNotFound("The object is not in the inventory.");
            }
            foreach (Permission p in permissions)
            {
               if (string.IsNullOrEmpty(p.Principal))
               {
                  throw new InvalidArgument("A permission needs a user or group.");
               }
               if (FindRole(p.RoleId) == null)
               {
                  throw new InvalidArgument(string.Format("There is no role with id {0}.", p.RoleId));
               }
               if (FindAccount(p.Principal, p.Group) == null)
               {
                  throw new UserNotFound(string.Format("The {0} '{1}' is not known to the server.", p.Group ? "group" : "user", p.Principal));
               }
            }
            foreach (Permission p in permissions)
            {
               mPermissions.RemoveAll(old => old.Entity == entity && old.Principal == p.Principal && old.Group == p.Group);
               Permission added = Copy(p);
               added.Entity = entity;
               mPermissions.Add(added);
               WriteServerLog("info", string.Format("Permission for {0} on {1} set to role {2}", p.Principal, entity.GetName(), FindRole(p.RoleId).Name));
            }
            PublishPermissions(entity);
         }
      }

      public void RemoveEntityPermission(ManagedEntity entity, string principal, bool isGroup)
      {
         lock (mObjects)
         {
            int removed = mPermissions.RemoveAll(p => p.Entity == entity && p.Principal == principal && p.Group == isGroup);
            if (removed == 0)
            {
               throw new NotFound(string.Format("There is no permission for '{0}' on this object.", principal));
            }
            PublishPermissions(entity);
            WriteServerLog("info", string.Format("Permission for {0} on {1} removed", principal, entity.GetName()));
         }
      }

      #endregion

      #region Directory and local accounts

      private Account FindAccount(string name, bool isGroup)
      {
         return mAccounts.FirstOrDefault(a => a.IsGroup == isGroup && string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
      }

      private int NextAccountId(bool isGroup)
      {
         return mAccounts.Where(a => a.IsGroup == isGroup).Select(a => a.Id).DefaultIfEmpty(isGroup ? 599 : 499).Max() + 1;
      }

      /// <summary>
      /// The domain argument is ignored. One flat list of local users and groups is searched,
      /// whatever domain is named. The management server searches the directory of the domain it is
      /// given.
      /// </summary>
      public UserSearchResultArray RetrieveUserGroups(string domain, string searchStr, string belongsToGroup,
                                                      string belongsToUser, bool exactMatch, bool findUsers, bool findGroups)
      {
         lock (mObjects)
         {
            string search = searchStr ?? "";
            Account user = belongsToUser == null ? null : FindAccount(belongsToUser, false);
            if (belongsToUser != null && user == null)
            {
               throw new UserNotFound(string.Format("The user '{0}' is not known to the server.", belongsToUser));
            }
            if (belongsToGroup != null && FindAccount(belongsToGroup, true) == null)
            {
               throw new UserNotFound(string.Format("The group '{0}' is not known to the server.", belongsToGroup));
            }
            UserSearchResultArray result = new UserSearchResultArray();
            foreach (Account a in mAccounts.OrderBy(a => a.IsGroup).ThenBy(a => a.Name, StringComparer.OrdinalIgnoreCase))
            {
               if (a.IsGroup ? !findGroups : !findUsers) continue;
               bool matches = exactMatch
                  ? string.Equals(a.Name, search, StringComparison.OrdinalIgnoreCase)
                  : a.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
               if (!matches) continue;
               if (belongsToGroup != null && (a.IsGroup || !a.Groups.Contains(belongsToGroup, StringComparer.OrdinalIgnoreCase))) continue;
               if (user != null && (!a.IsGroup || !user.Groups.Contains(a.Name, StringComparer.OrdinalIgnoreCase))) continue;
               PosixUserSearchResult r = new PosixUserSearchResult();
               r.Principal = a.Name;
               r.FullName = a.FullName;
               r.Group = a.IsGroup;
               r.Id = a.Id;
               r.ShellAccess = a.IsGroup ? (bool?)null : a.ShellAccess;
               result.Append(r);
            }
            return result;
         }
      }

      public void CreateAccount(LocalAccountManager.AccountSpecification spec, bool isGroup)
      {
         lock (mObjects)
         {
            if (spec == null || string.IsNullOrEmpty(spec.Id))
            {
               throw new InvalidArgument("The account needs a name.");
            }
            if (FindAccount(spec.Id, isGroup) != null)
            {
               throw new AlreadyExists(string.Format("The {0} '{1}' already exists.", isGroup ? "group" : "user", spec.Id));
            }
            if (!isGroup && string.IsNullOrEmpty(spec.Password))
            {
               throw new InvalidArgument("The user needs a password.");
            }
            LocalAccountManager.PosixAccountSpecification posix = spec as LocalAccountManager.PosixAccountSpecification;
            Account account = new Account();
            account.Name = spec.Id;
            account.FullName = spec.Description ?? "";
            account.IsGroup = isGroup;
            account.Password = spec.Password;
            account.Id = posix != null && posix.PosixId.HasValue ? posix.PosixId.Value : NextAccountId(isGroup);
            account.ShellAccess = posix != null && (posix.ShellAccess ?? false);
            if (mAccounts.Any(a => a.IsGroup == isGroup && a.Id == account.Id))
            {
               throw new AlreadyExists(string.Format("The id {0} is already in use.", account.Id));
            }
            mAccounts.Add(account);
            WriteServerLog("info", string.Format("{0} {1} created", isGroup ? "Group" : "User", spec.Id));
         }
      }

      public void UpdateAccount(LocalAccountManager.AccountSpecification spec)
      {
         lock (mObjects)
         {
            Account account = spec == null ? null : FindAccount(spec.Id, false) ?? FindAccount(spec.Id, true);
            if (account == null)
            {
               throw new UserNotFound(string.Format("The account '{0}' is not known to the server.", spec == null ? "" : spec.Id));
            }
            LocalAccountManager.PosixAccountSpecification posix = spec as LocalAccountManager.PosixAccountSpecification;
            if (posix != null && posix.PosixId.HasValue && posix.PosixId.Value != account.Id)
            {
               if (mAccounts.Any(a => a.IsGroup == account.IsGroup && a.Id == posix.PosixId.Value))
               {
                  throw new AlreadyExists(string.Format("The id {0} is already in use.", posix.PosixId.Value));
               }
               account.Id = posix.PosixId.Value;
            }
            if (spec.Description != null) account.FullName = spec.Description;
            if (spec.Password != null && !account.IsGroup) account.Password = spec.Password;
            if (posix != null && posix.ShellAccess.HasValue) account.ShellAccess = posix.ShellAccess.Value;
            WriteServerLog("info", string.Format("Account {0} changed", account.Name));
         }
      }

      public void RemoveAccount(string name, bool isGroup)
      {
         lock (mObjects)
         {
            Account account = FindAccount(name, isGroup);
            if (account == null)
            {
               throw new UserNotFound(string.Format("The {0} '{1}' is not known to the server.", isGroup ? "group" : "user", name));
            }
            mAccounts.Remove(account);
            if (isGroup)
            {
               foreach (Account user in mAccounts) user.Groups.RemoveAll(g => string.Equals(g, name, StringComparison.OrdinalIgnoreCase));
            }
            WriteServerLog("info", string.Format("{0} {1} removed", isGroup ? "Group" : "User", name));
         }
      }

      public void AssignUserToGroup(string userName, string groupName)
      {
         lock (mObjects)
         {
            Account user = MemberAccounts(userName, groupName);
            if (user.Groups.Contains(groupName, StringComparer.OrdinalIgnoreCase))
            {
               throw new AlreadyExists(string.Format("The user '{0}' is already in the group '{1}'.", userName, groupName));
            }
            user.Groups.Add(FindAccount(groupName, true).Name);
         }
      }

      public void UnassignUserFromGroup(string userName, string groupName)
      {
         lock (mObjects)
         {
            Account user = MemberAccounts(userName, groupName);
            if (user.Groups.RemoveAll(g => string.Equals(g, groupName, StringComparison.OrdinalIgnoreCase)) == 0)
            {
               throw new NotFound(string.Format("The user '{0}' is not in the group '{1}'.", userName, groupName));
            }
         }
      }

      private Account MemberAccounts(string userName, string groupName)
      {
         Account user = FindAccount(userName, false);
         if (user == null)
         {
            throw new UserNotFound(string.Format("The user '{0}' is not known to the server.", userName));
         }
         if (FindAccount(groupName, true) == null)
         {
            throw new UserNotFound(string.Format("The group '{0}' is not known to the server.", groupName));
         }
         return user;
      }

      #endregion

      #region Sessions and the message of the day

      private UserSessionArray Sessions()
      {
         return (UserSessionArray)Content.SessionManager.GetProperty("sessionList") ?? new UserSessionArray();
      }

      public void UpdateMessage(string message)
      {
         Content.SessionManager.SetProperty("message", message ?? "");
         WriteServerLog("info", "Message of the day changed");
      }

      /// <summary>
      /// Ends the sessions; each leaves the session list as a member removal, the way the server
      /// reports a change to one member of the list.
      /// </summary>
      public void TerminateSessions(StringArray keys)
      {
         List<UserSession> ended = new List<UserSession>();
         lock (mObjects)
         {
            UserSession current = Content.SessionManager.GetCurrentSession();
            List<UserSession> sessions = Sessions().ToList();
            foreach (string key in keys ?? new StringArray())
            {
               UserSession session = sessions.FirstOrDefault(s => s.Key == key);
               if (session == null)
               {
                  throw new NotFound(string.Format("There is no session '{0}'.", key));
               }
               if (current != null && session.Key == current.Key)
               {
                  throw new InvalidArgument("The current session can't be terminated.");
               }
            }
            foreach (string key in keys ?? new StringArray())
            {
               UserSession session = sessions.First(s => s.Key == key);
               sessions.Remove(session);
               ended.Add(session);
            }
            Content.SessionManager.StorePropertyQuietly("sessionList", Fill(new UserSessionArray(), sessions));
         }
         foreach (UserSession session in ended)
         {
            WriteServerLog("info", string.Format("Session of user {0} terminated", session.UserName));
            if (mService.UpdatesManager != null)
            {
               mService.UpdatesManager.MemberChanged(Content.SessionManager, MetaTypes.Vmomi.SessionManager.PropertyPath.SessionList,
                                                     session.Key, Change.Op.remove, null);
            }
         }
      }

      #endregion

      #region Licences

      private LicenseManager.LicenseSource LicenseSource()
      {
         return Content.LicenseManager.GetSource();
      }

      /// <summary>
      /// How many licences the source holds for a feature: an evaluation or a licence server that
      /// can't be reached holds none, and the stand-in has no licence keys.
      /// </summary>
      private int LicensesHeld(LicenseManager.FeatureInfo feature)
      {
         // In this stub the licence source never holds any licences, so both branches give 0. As a
         // result, CheckLicenseFeature always gives false and every reservation that needs a
         // licence shows noLicense. The management server this imitates instead counts the
         // licences its reachable source holds for the feature.
         if (!Content.LicenseManager.GetSourceAvailable() || LicenseSource() is LicenseManager.EvaluationLicense)
         {
            return 0;
         }
         return 0;
      }

      private int LicensesRequired(LicenseManager.FeatureInfo feature, HostSystem host)
      {
         if (host == null)
         {
            return feature.CostUnit_ == "server" ? 1 : 0;
         }
         Vmomi.Host.Summary summary = host.GetSummary();
         switch (feature.CostUnit_)
         {
            case "cpuPackage": return summary == null ? 1 : summary.Hardware.NumCpuPkgs;
            case "cpuCore": return summary == null ? 1 : summary.Hardware.NumCpuCores;
            case "vm": return host.GetVm().Count;
            case "server": return 0;
            default: return 1;
         }
      }

      /// <summary>
      /// The host argument is ignored here, so every host, and the server itself, gets the same
      /// features with Total and Available both 0. The management server reports the availability
      /// of the licence source that the given host uses.
      /// </summary>
      public LicenseManager.AvailabilityInfoArray QuerySourceAvailability(HostSystem host)
      {
         LicenseManager.AvailabilityInfoArray result = new LicenseManager.AvailabilityInfoArray();
         foreach (LicenseManager.FeatureInfo feature in mLicenseFeatures)
         {
            LicenseManager.AvailabilityInfo info = new LicenseManager.AvailabilityInfo();
            info.Feature = (LicenseManager.FeatureInfo)feature.Clone();
            info.Total = LicensesHeld(feature);
            info.Available = info.Total;
            result.Append(info);
         }
         return result;
      }

      public LicenseManager.LicenseUsageInfo QueryLicenseUsage(HostSystem host)
      {
         LicenseManager.LicenseUsageInfo usage = new LicenseManager.LicenseUsageInfo();
         usage.Source = LicenseSource();
         usage.SourceAvailable = Content.LicenseManager.GetSourceAvailable();
         usage.FeatureInfo = new LicenseManager.FeatureInfoArray();
         usage.Reservation = new LicenseManager.ReservationInfoArray();
         foreach (LicenseManager.FeatureInfo feature in mLicenseFeatures)
         {
            int required = LicensesRequired(feature, host);
            if (host != null && feature.CostUnit_ == "server") continue;
            usage.FeatureInfo.Append((LicenseManager.FeatureInfo)feature.Clone());
            LicenseManager.ReservationInfo reservation = new LicenseManager.ReservationInfo();
            reservation.Key = feature.Key;
            reservation.Required = required;
            reservation.State_ = required == 0 ? LicenseManager.ReservationInfo.State.notUsed
               : LicensesHeld(feature) >= required ? LicenseManager.ReservationInfo.State.licensed
               : LicenseManager.ReservationInfo.State.noLicense;
            usage.Reservation.Append(reservation);
         }
         return usage;
      }

      public bool CheckLicenseFeature(HostSystem host, string featureKey)
      {
         LicenseManager.FeatureInfo feature = mLicenseFeatures.FirstOrDefault(f => f.Key == featureKey);
         return feature != null && LicensesHeld(feature) >= Math.Max(1, LicensesRequired(feature, host));
      }

      /// <summary>A licence server can't be reached, and there are no licence keys and no evaluation left.</summary>
      public void ConfigureLicenseSource(HostSystem host, LicenseManager.LicenseSource source)
      {
         LicenseManager.LicenseServer server = source as LicenseManager.LicenseServer;
         LicenseManager.EvaluationLicense evaluation = source as LicenseManager.EvaluationLicense;
         // Any licence server is refused here as unreachable, and the refusal is noted in the
         // server log. The management server instead tries to contact the licence server that is
         // named and uses it when it answers.
         if (server != null)
         {
            WriteServerLog("warning", string.Format("Licence server {0} not reachable", server.LicenseServer_));
            throw new LicenseServerUnavailable(string.Format("The licence server {0} can't be reached.", server.LicenseServer_));
         }
         // When an evaluation is asked for while hours remain, this stub returns without storing
         // anything, so the source property is unchanged. The management server switches to the
         // source it is given.
         if (evaluation != null)
         {
            LicenseManager.EvaluationLicense current = LicenseSource() as LicenseManager.EvaluationLicense;
            if (current == null || current.RemainingHours <= 0)
            {
               throw new NotEnoughLicenses("The evaluation period has ended.");
            }
            return;
         }
         throw new InvalidArgument("The licence source holds no valid licence.");
      }

      #endregion

      #region Logs and log bundles

      private void WriteServerLog(string level, string text)
      {
         LogFile log = mLogFiles.FirstOrDefault(l => l.Host == null);
         if (log == null) return;
         lock (log.Lines)
         {
            log.Lines.Add(string.Format(CultureInfo.InvariantCulture, "[{0:yyyy-MM-dd HH:mm:ss} {1}] {2}", DateTime.Now, level, text));
         }
      }

      public DiagnosticManager.LogDescriptorArray QueryLogDescriptions(HostSystem host)
      {
         DiagnosticManager.LogDescriptorArray result = new DiagnosticManager.LogDescriptorArray();
         foreach (LogFile log in mLogFiles.Where(l => l.Host == host))
         {
            DiagnosticManager.LogDescriptor descriptor = new DiagnosticManager.LogDescriptor();
            descriptor.Key = log.Key;
            descriptor.FileName = log.FileName;
            descriptor.Creator = host == null ? "server" : host.GetName();
            descriptor.Format_ = DiagnosticManager.LogDescriptor.Format.plain.ToString();
            descriptor.MimeType = "text/plain";
            descriptor.Info = new Description();
            descriptor.Info.Label = log.Label;
            descriptor.Info.Summary = log.Label;
            result.Append(descriptor);
         }
         return result;
      }

      public DiagnosticManager.LogHeader BrowseLog(HostSystem host, string key, IntOptional start, IntOptional lines)
      {
         LogFile log = mLogFiles.FirstOrDefault(l => l.Host == host && l.Key == key);
         if (log == null)
         {
            throw new NotFound(string.Format("There is no log '{0}'.", key));
         }
         lock (log.Lines)
         {
            int total = log.Lines.Count;
            int count = lines == null ? total : Math.Max(0, lines.Value);
            int first = Math.Max(0, start != null ? start.Value : total - count);
            int end = Math.Max(first, Math.Min(total, first + count));
            DiagnosticManager.LogHeader header = new DiagnosticManager.LogHeader();
            header.LineStart = first;
            header.LineEnd = end - 1;
            header.LineText = new StringArray(log.Lines.Skip(first).Take(end - first));
            return header;
         }
      }

      /// <summary>
      /// Makes a bundle (a gzip'd tar of its logs) for each host and, with includeDefault, for the
      /// server; each is served for download at the URL its BundleInfo gives ("*" for this server).
      /// </summary>
      public Task GenerateLogBundles(bool includeDefault, HostSystemArray hosts)
      {
         return RunTask(RootFolder, "GenerateLogBundles", delegate
         {
            DiagnosticManager.BundleInfoArray bundles = new DiagnosticManager.BundleInfoArray();
            List<HostSystem> systems = (hosts ?? new HostSystemArray()).ToList();
            if (includeDefault) systems.Add(null);
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            foreach (HostSystem host in systems)
            {
               string name = host == null
                  ? string.Format("serversupport-{0}.tgz", stamp)
                  : string.Format("hostsupport-{0}-{1}.tgz", host.Id, stamp);
               List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
               foreach (LogFile log in mLogFiles.Where(l => l.Host == host))
               {
                  string text;
                  lock (log.Lines) text = string.Join("\n", log.Lines) + "\n";
                  entries.Add(new KeyValuePair<string, byte[]>("logs/" + log.FileName, Encoding.UTF8.GetBytes(text)));
               }
               lock (sDownloads)
               {
                  sDownloads["/downloads/" + name] = TarGz(entries);
               }
               DiagnosticManager.BundleInfo bundle = new DiagnosticManager.BundleInfo();
               bundle.System = host;
               bundle.Url = "https://*/downloads/" + name;
               bundles.Append(bundle);
            }
            WriteServerLog("info", string.Format("{0} log bundle(s) generated", bundles.Count));
            return bundles;
         });
      }

      /// <summary>The file the server hands out at the URL path, or null.</summary>
      internal static byte[] GetDownload(string path)
      {
         lock (sDownloads)
         {
            byte[] data;
            return sDownloads.TryGetValue(path, out data) ? data : null;
         }
      }

      private static byte[] TarGz(IEnumerable<KeyValuePair<string, byte[]>> entries)
      {
         MemoryStream result = new MemoryStream();
         using (GZipStream gzip = new GZipStream(result, CompressionMode.Compress, true))
         {
            long mtime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            foreach (KeyValuePair<string, byte[]> entry in entries)
            {
               byte[] header = new byte[512];
               TarField(header, 0, 100, entry.Key);
               TarField(header, 100, 8, "0000644");
               TarField(header, 108, 8, "0000000");
               TarField(header, 116, 8, "0000000");
               TarField(header, 124, 12, Convert.ToString(entry.Value.Length, 8).PadLeft(11, '0'));
               TarField(header, 136, 12, Convert.ToString(mtime, 8).PadLeft(11, '0'));
               header[156] = (byte)'0';
               TarField(header, 257, 6, "ustar");
               TarField(header, 263, 2, "00");
               for (int i = 148; i < 156; i++) header[i] = (byte)' ';
               int sum = header.Sum(b => (int)b);
               TarField(header, 148, 8, Convert.ToString(sum, 8).PadLeft(6, '0'));
               header[155] = (byte)' ';
               gzip.Write(header, 0, header.Length);
               gzip.Write(entry.Value, 0, entry.Value.Length);
               int pad = (512 - entry.Value.Length % 512) % 512;
               gzip.Write(new byte[pad], 0, pad);
            }
            gzip.Write(new byte[1024], 0, 1024);
         }
         return result.ToArray();
      }

      private static void TarField(byte[] header, int offset, int length, string value)
      {
         byte[] bytes = Encoding.ASCII.GetBytes(value);
         Array.Copy(bytes, 0, header, offset, Math.Min(bytes.Length, length));
      }

      #endregion
   }
}
