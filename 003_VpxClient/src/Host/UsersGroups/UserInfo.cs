/*
 * Models local user accounts, together with the editor that lists, creates, updates and removes
 * them on the host. UserInfoBuilder turns directory search results into UserInfo objects and
 * answers per-user group questions with fresh directory searches. UsersEditor keeps a table of
 * users keyed by login, which QueryUsers fills asynchronously. Create, update and refetch each
 * write to the account manager, then read the single matching user back by exact login and store
 * that result in the table. Each UserInfo holds its builder, so its group properties query the
 * server on every read.
 */
using System;
using System.Collections;


namespace VpxClient.Host.UsersGroups
{
	class UserInfo : IUserInfo {
		string mFullName;
		string mLoginName;
		int mUserID;
		bool mUserIDSpecified = false;
		UserInfoBuilder mUserInfoBuilder;
		bool mShellAccess = false;
		bool mChangePassword;
		string mGroups = string.Empty;
		System.Collections.ICollection mGroupNames = new ArrayList(0);

		/// <summary>
		/// MemberwiseClone copies fields only, so the clone shares the builder and the cached group
		/// collection with the original.
		/// </summary>
		public IUserInfo Clone() {
			return (UserInfo)MemberwiseClone();
		}

		public UserInfo(int userID, string loginName, string fullName, UserInfoBuilder userInfoBuilder) {
			mFullName = fullName;
			mLoginName = loginName;
			mUserID = userID;
			mUserInfoBuilder = userInfoBuilder;
		}

		public string FullName {
			get { return mFullName; }
			set { mFullName = value; }
		}
       
		public string LoginName {
			get { return mLoginName; }
			set { mLoginName = value; }
		}

		public int UserID {
			get { return mUserID; }
			set { mUserID = value; }
		}

		/// <summary>
		/// With a builder, each read runs a server search and rebuilds the comma-separated list,
		/// such as "a, b", and a null result becomes an empty string. A value given to the setter
		/// survives only while there is no builder, because the next read overwrites it.
		/// </summary>
		public string Groups {
			get { 
				if (null != mUserInfoBuilder) {
					mGroups = mUserInfoBuilder.QueryUserGroups(this);
					if (null == mGroups) { 
						mGroups = string.Empty; 
					}
				}
				return mGroups; 
			}
			set { mGroups = value; }
		}

		/// <summary>
		/// Like Groups, each read with a builder queries the server, but the names include every
		/// principal returned, without the group-only check that Groups applies.
		/// </summary>
		public System.Collections.ICollection GroupNames {
			get { 
				if (null != mUserInfoBuilder) {
					mGroupNames = mUserInfoBuilder.GetGroupNames(this);
				}
				return mGroupNames; 
			}
		}

		/// <summary>
		/// Decides in CreateUserSpec whether UserID is sent as the POSIX ID. BuildUserInfo never
		/// sets it, so users read from the server default to false.
		/// </summary>
		public bool UserIDSpecified {
			get { return mUserIDSpecified; }
			set { mUserIDSpecified = value; }
		}

		public bool ShellAccess {
			get { return mShellAccess; }
			set { mShellAccess = value; }
		}

		public bool ChangePassword {
			get { return mChangePassword; }
			set { mChangePassword = value; }
		}
	}

	public class UserInfoBuilder {

		Vmomi.UserDirectory mUserDirectory;

		public UserInfoBuilder(Vmomi.UserDirectory userDirectory) {
			VpxClientCommon.VpxDebug.Assert(null != userDirectory);
			mUserDirectory = userDirectory;
		}

		/// <summary>
		/// Keyed by principal, with the first entry winning for a repeated principal. Results that
		/// are groups or have an empty principal are stored with null values, because BuildUserInfo
		/// returns null for them.
		/// </summary>
		public System.Collections.Hashtable BuildUsers(Vmomi.UserSearchResultArray userSearchResultArray) {
			Hashtable users = new Hashtable(userSearchResultArray.Count);
			foreach (Vmomi.UserSearchResult item in userSearchResultArray) {
				object key = item.Principal;
				IUserInfo info = this.BuildUserInfo(item);
				if (!users.ContainsKey(key)) {
					users.Add(key, info);
				}
			}
			return users;
		}

		public IUserInfo BuildUserInfo(Vmomi.UserSearchResult item) {
			VpxClientCommon.VpxDebug.Assert(!item.Group);
			if (!item.Group) {
				int userID = 0;
				bool shellAccess = false;
				// Results that are not POSIX keep user ID 0 and no shell access.
				if (item is Vmomi.PosixUserSearchResult) {
					Vmomi.PosixUserSearchResult pusr = (item as Vmomi.PosixUserSearchResult);
					userID = pusr.Id;
					shellAccess = (bool)pusr.ShellAccess;
				}
				string description = item.FullName;
				string userName = item.Principal;
				VpxClientCommon.VpxDebug.Assert(string.Empty != userName);
				if (string.Empty != userName) {
					UserInfo info = new UserInfo(userID, userName, description, this);
					info.ShellAccess = shellAccess;
					return info;
				}
			}
			return null;
		}

		public string QueryUserGroups(IUserInfo info) {
			string login = info.LoginName;
			// Searches for groups (the final flag) that have this login as a member (the fourth
			// argument).
			Vmomi.UserSearchResultArray usra = mUserDirectory.RetrieveUserGroups(null, string.Empty, null, login, false, false, true);
			string groups = string.Empty;
            foreach (Vmomi.UserSearchResult item in usra) {
				VpxClientCommon.VpxDebug.Assert(item.Group);
                if (item.Group) {
					// A comma and a space go only between names: groups a and b give "a, b", and
					// no groups give an empty string.
					if (string.Empty != groups) {
						groups += ", ";
					}
					groups += item.Principal;
				}
            }
			return groups;
		}

		public System.Collections.ICollection GetGroupNames(IUserInfo info) {
			string login = info.LoginName;
			Vmomi.UserSearchResultArray usra = mUserDirectory.RetrieveUserGroups(null, string.Empty, null, login, false, false, true);
			ArrayList names = new ArrayList(usra.Count);
			foreach (Vmomi.UserSearchResult item in usra) {
				names.Add(item.Principal);
			}
			return names;
		}
	}

	public class UsersEditor : IUsersEditor {
		Vmomi.UserDirectory mUserDirectory;
		Vmomi.Host.LocalAccountManager mAccountManager;
		Hashtable mUsers = new Hashtable();
		UserInfoBuilder mUserInfoBuilder;

		public UsersEditor(Vmomi.UserDirectory userDirectory, Vmomi.Host.LocalAccountManager accountManager) {
			mUserDirectory = userDirectory;
			mAccountManager = accountManager;

			VpxClientCommon.VpxDebug.Assert(null != mUserDirectory);
			VpxClientCommon.VpxDebug.Assert(null != accountManager);

			if ((null == mUserDirectory) || (null == mAccountManager)) {
				throw new System.ApplicationException("UserDirectory or AccountManager is null", null);
			}
			mUserInfoBuilder = new UserInfoBuilder(userDirectory);
		}

		/// <summary>
		/// Requests users only, with no name filter. The table is replaced when
		/// OnRetrieveUserGroups succeeds, and the callback runs only then.
		/// </summary>
		public void QueryUsers(VirtualInfrastructure.NotifyHandler<IUsersEditor> completed) {
			QueryUsersHandler h = new QueryUsersHandler(this, completed);
			mUserDirectory.RetrieveUserGroups(null, string.Empty, null, null, false, true, false, new VirtualInfrastructure.MethodInvocationReturnHandler(h.OnRetrieveUserGroups));
		}

		class QueryUsersHandler {
			UsersEditor _this;
			VirtualInfrastructure.NotifyHandler<IUsersEditor> _completed;

			public QueryUsersHandler(UsersEditor me, VirtualInfrastructure.NotifyHandler<IUsersEditor> completed) {
				_this = me;
				_completed = completed;
			}

			public void OnRetrieveUserGroups(VirtualInfrastructure.MethodInvocation mi) {
				if (null != mi.Error) {
					System.Exception error = mi.Error;
					VpxClientCommon.Util.Dialogs.ShowException(error, VpxClient.Common.Localization.Resource.GetString("UsersGroups.UsersEditor.UserDirectory"));
				} else {
					Vmomi.UserSearchResultArray usra = (mi.ReturnValue as Vmomi.UserSearchResultArray);
					_this.mUsers.Clear();
					_this.mUsers = _this.mUserInfoBuilder.BuildUsers(usra);
                    if (_completed != null) {
					    _completed(_this);
                    }
				}
			}
		}

		/// <summary>
		/// Always builds a POSIX spec, sending PosixId only when UserIDSpecified is true. Password
		/// starts as an empty string and callers overwrite it as needed.
		/// </summary>
		Vmomi.Host.LocalAccountManager.AccountSpecification CreateUserSpec(IUserInfo userInfo) {
			Vmomi.Host.LocalAccountManager.PosixAccountSpecification spec = new Vmomi.Host.LocalAccountManager.PosixAccountSpecification();
			if (userInfo.UserIDSpecified) {
				spec.PosixId = userInfo.UserID;
			} else {
				spec.PosixId = null;
			}
			spec.ShellAccess = userInfo.ShellAccess;
			spec.Description = userInfo.FullName;
			spec.Password = string.Empty;
			spec.Id = userInfo.LoginName;
			return spec;
		}

		public ICollection GetUsers() {
            return mUsers.Values;
		}

		public IUserInfo CreateUser(IUserInfo userSpec, string password) {
			Vmomi.Host.LocalAccountManager.AccountSpecification spec = CreateUserSpec(userSpec);
			spec.Password = password;
			mAccountManager.CreateUser(spec);
			// Reads the new account back by exact login so the cache holds server values. If the
			// search returns anything but one match, null is returned and the cache is unchanged.
			IUserInfo newUserInfo = QueryBackend(userSpec.LoginName);
			UpdateUserInfo(newUserInfo);
			VpxClientCommon.VpxDebug.Assert(null != newUserInfo);
			return newUserInfo;
		}

		public IUserInfo RefetchUser(IUserInfo userInfo) {
			userInfo = QueryBackend(userInfo.LoginName);
			UpdateUserInfo(userInfo);
			return userInfo;
		}

		/// <summary>
		/// Adds or replaces the cache entry for the login, and ignores null.
		/// </summary>
		private void UpdateUserInfo(IUserInfo userInfo) {
			if (null != userInfo) {
				if (!mUsers.ContainsKey(userInfo.LoginName)) {
					mUsers.Add(userInfo.LoginName, userInfo);
				} else {
					mUsers[userInfo.LoginName] = userInfo;
				}
			}
		}

		/// <summary>
		/// Exact-match search for users only; any count other than one yields null.
		/// </summary>
		private IUserInfo QueryBackend(string loginName) {
			Vmomi.UserSearchResultArray usra = mUserDirectory.RetrieveUserGroups(null, loginName, null, null, true, true, false);
			if (1 == usra.Count) {
				Vmomi.UserSearchResult item = usra[0];
				return mUserInfoBuilder.BuildUserInfo(item);
			} else {
				return null;
			}
		}

		private IUserInfo FindUser(string login) {
			Vmomi.UserSearchResultArray usra = mUserDirectory.RetrieveUserGroups(null, login, null, null, true, true, false);
			VpxClientCommon.VpxDebug.Assert(1 == usra.Count);
			if (1 == usra.Count) {
				return mUserInfoBuilder.BuildUserInfo(usra[0]);
			}
			return null;
		}

		/// <summary>
		/// Removes the user on the server first, so the cache entry is dropped only if that call
		/// returns normally.
		/// </summary>
		public void RemoveUser(IUserInfo userInfo) {
			mAccountManager.RemoveUser(userInfo.LoginName);
			if (mUsers.ContainsKey(userInfo.LoginName)) {
				mUsers.Remove(userInfo.LoginName);
			}
		}

		/// <summary>
		/// A non-empty password is sent as given, and a null password is sent as null. An empty
		/// password becomes null when ChangePassword is false and stays empty when it is true. The
		/// returned object is read back from the server and may be null.
		/// </summary>
		public IUserInfo UpdateUser(IUserInfo userInfo, string password) {
			Vmomi.Host.LocalAccountManager.AccountSpecification spec = CreateUserSpec(userInfo);
			if (string.Empty != password) {
				spec.Password = password;
			} else if (!userInfo.ChangePassword) {
				spec.Password = null;
			}
			mAccountManager.UpdateUser(spec);
			userInfo = QueryBackend(userInfo.LoginName);
			UpdateUserInfo(userInfo);
			return userInfo;
		}

		/// <summary>
		/// Membership changes go straight to the account manager and leave the cached table
		/// untouched.
		/// </summary>
		public void AttachGroup(IUserInfo userInfo, string group) {
			mAccountManager.AssignUserToGroup(userInfo.LoginName, group);
		}

		public void DetachGroup(IUserInfo userInfo, string group) {
			mAccountManager.UnassignUserFromGroup(userInfo.LoginName, group);
		}

		/// <summary>
		/// Looks up the cache only, returning null when the login is not loaded.
		/// </summary>
		public IUserInfo FindUserInfo(string user) {
			return mUsers[user] as IUserInfo;
		}

		public bool CheckManageUsersPrivilege() {
			Vmomi.ManagedEntity rootFolder = (Vmomi.ManagedEntity)VpxClient.Common.Globals.Vmomi.Service.Inventory.Root.ManagedObject;
            return VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(rootFolder, VmomiSupport.PrivilegeIds.Host.Local.ManageUserGroups);
        }
	}
}
