/*
 * Models local groups and loads them from the host's user directory. GroupInfoBuilder turns
 * directory search results into GroupInfo objects keyed by principal name, and it fetches a
 * group's member logins on demand. GroupsEditor keeps the table of groups: QueryGroups fills it
 * asynchronously and reports through a callback. Its create, remove and membership methods call
 * the account manager directly, and create and remove also keep the table in step. GroupInfo reads
 * its member list lazily through the builder it was created with.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace VpxClient.Host.UsersGroups
{
	public class GroupInfo : IGroupInfo {
		string mGroupName;
		string mDescription;
		int mGroupID;
		/// <summary>
		/// Starts empty and is replaced by the builder's result the first time Users is read.
		/// </summary>
		StringCollection mUsers = new StringCollection();
		GroupInfoBuilder mGroupInfoBuilder;
		bool mUsersFetched = false;
		bool mIsDirty = false;

		public GroupInfo(int groupID, string groupName, string description, GroupInfoBuilder groupInfoBuilder) {
			mGroupID = groupID;
			mGroupName = groupName;
			mDescription = description;
			mGroupInfoBuilder = groupInfoBuilder;
		}

		public string GroupName {
			get { return mGroupName; }
			set { mGroupName = value; }
		}

		public string Description {
			get { return mDescription; }
		}
       
		public int GroupID {
			get { return mGroupID; }
			set { mGroupID = value; }
		}

		/// <summary>
		/// Fetches members from the server on the first read, and again on every read while IsDirty
		/// is true. IsDirty is not cleared here, so a dirty group refetches until a caller resets
		/// it. Without a builder the cached list is returned as is.
		/// </summary>
		public StringCollection Users {
			get { 
				if (mIsDirty || !mUsersFetched) {
					if (mGroupInfoBuilder != null) {
						mUsers = mGroupInfoBuilder.FetchUsers(this.GroupName);
						mUsersFetched = true;
					}
				}
				return mUsers; 
			}
		}

		/// <summary>
		/// Checks only the cached list and never fetches, so it finds members only after Users has
		/// been read at least once.
		/// </summary>
		public bool IsMemberOfGroup(string login) {
			return mUsers.Contains(login);
		}

		public bool IsDirty {
			get { return mIsDirty; }
			set { mIsDirty = value; }
		}
	}

	public class GroupInfoBuilder {
		Vmomi.UserDirectory mUserDirectory;

		public GroupInfoBuilder(Vmomi.UserDirectory userDirectory) {
			VpxClientCommon.VpxDebug.Assert(null != userDirectory);
			mUserDirectory = userDirectory;
		}

		/// <summary>
		/// Builds a table keyed by principal, skipping results that are not groups and any
		/// principal already added, so the first entry for a name wins. A group whose principal is
		/// empty is stored with a null value, because BuildGroupInfo returns null for it.
		/// </summary>
		public Hashtable BuildGroups(Vmomi.UserSearchResultArray userSearchResultArray) {
			Hashtable groups = new Hashtable(userSearchResultArray.Count);
			foreach (Vmomi.UserSearchResult item in userSearchResultArray) {
				VpxClientCommon.VpxDebug.Assert(item.Group);
				if (item.Group) {
					IGroupInfo info = this.BuildGroupInfo(item);
					object key = item.Principal;
					if (!groups.ContainsKey(key)) {
						groups.Add(key, info);
					}
				}
			}
			return groups;
		}

		public StringCollection FetchUsers(string group) {
			StringCollection users = new StringCollection();
			if (null != mUserDirectory) {
				// Get a list of users from the selected group.
				Vmomi.UserSearchResultArray usra;
				try {
					// Passing the group name as the third argument limits results to its members,
					// and the two final flags request users rather than groups.
					usra = mUserDirectory.RetrieveUserGroups(null, string.Empty, group, null, false, true, false);
				}
				catch (System.Exception err) {
					users.Add(err.Message);
					return users;
				}
				foreach (Vmomi.UserSearchResult item in usra) {
					users.Add(item.Principal);
				}
			}
			return users;
		}

		public IGroupInfo BuildGroupInfo(Vmomi.UserSearchResult item) {
			int groupID = 0;
			// Only POSIX results carry a numeric ID; any other result keeps ID 0, which
			// CreateGroupSpec treats as having no POSIX ID.
			if (item is Vmomi.PosixUserSearchResult) {
				Vmomi.PosixUserSearchResult pusr = (item as Vmomi.PosixUserSearchResult);
				groupID = pusr.Id;
			}
			string description = item.FullName;
			string groupName = item.Principal;
			VpxClientCommon.VpxDebug.Assert(string.Empty != groupName);
			if (string.Empty != groupName) {
				// The group keeps this builder so its Users property can fetch members later.
				return new GroupInfo(groupID, groupName, description, this);
			} else {
				return null;
			}
		}
	}

	class GroupsEditor : IGroupsEditor {

		Vmomi.UserDirectory mUserDirectory;
		Vmomi.Host.LocalAccountManager mAccountManager;
		Hashtable mGroups = new Hashtable();
		GroupInfoBuilder mGroupInfoBuilder;

		public GroupsEditor(Vmomi.UserDirectory userDirectory, Vmomi.Host.LocalAccountManager accountManager) {
			mUserDirectory = userDirectory;
			mAccountManager = accountManager;

			VpxClientCommon.VpxDebug.Assert(null != mUserDirectory);
			VpxClientCommon.VpxDebug.Assert(null != accountManager);

			// Beyond the debug asserts, a missing directory or account manager stops construction
			// with an exception, so the other methods use both fields without checks.
			if ((null == mUserDirectory) || (null == mAccountManager)) {
				throw new System.ApplicationException("UserDirectory or AccountManager is null", null);
			}
			mGroupInfoBuilder = new GroupInfoBuilder(userDirectory);
		}

		public void QueryGroups(VirtualInfrastructure.NotifyHandler<IGroupsEditor> completed) {
			QueryUsersHandler h = new QueryUsersHandler(this, completed);
			// Requests groups only, with no name filter; the result arrives in
			// QueryUsersHandler.OnRetrieveUserGroups.
			mUserDirectory.RetrieveUserGroups(null, string.Empty, null, null, false, false, true, new VirtualInfrastructure.MethodInvocationReturnHandler(h.OnRetrieveUserGroups));
		}

		/// <summary>
		/// Carries the editor and the caller's callback into the asynchronous return. On error it
		/// shows a dialog, and it invokes the callback only on success.
		/// </summary>
		class QueryUsersHandler {
			GroupsEditor _this;
			VirtualInfrastructure.NotifyHandler<IGroupsEditor> _completed;
			public QueryUsersHandler(GroupsEditor me, VirtualInfrastructure.NotifyHandler<IGroupsEditor> completed) {
				_this = me;
				_completed = completed;
			}
			public void OnRetrieveUserGroups(VirtualInfrastructure.MethodInvocation mi) {
				if (null != mi.Error) {
					System.Exception error = mi.Error;
					VpxClientCommon.Util.Dialogs.ShowException(error, VpxClient.Common.Localization.Resource.GetString("UsersGroups.GroupsEditor.UserDirectory"));
				} else {
					Vmomi.UserSearchResultArray usra = (mi.ReturnValue as Vmomi.UserSearchResultArray);
					_this.mGroups.Clear();
					// The table is replaced rather than merged, so groups no longer returned by
					// the server drop out of the cache.
					_this.mGroups = _this.mGroupInfoBuilder.BuildGroups(usra);
                    if (_completed != null) {
				        _completed(_this);
                    }
				}
			}
		}

		/// <summary>
		/// A positive GroupID gives a POSIX spec carrying that ID, while zero or a negative ID
		/// gives a plain spec. For example, GroupID 500 sets PosixId 500, and GroupID 0 sets none.
		/// </summary>
		Vmomi.Host.LocalAccountManager.AccountSpecification CreateGroupSpec(IGroupInfo info) {
			Vmomi.Host.LocalAccountManager.AccountSpecification groupSpec = null;
			if (0 < info.GroupID) {
				groupSpec = Vmomi.Host.LocalAccountManager.PosixAccountSpecification.NewInstance();
				(groupSpec as Vmomi.Host.LocalAccountManager.PosixAccountSpecification).PosixId = info.GroupID;
			} else {
				groupSpec = Vmomi.Host.LocalAccountManager.AccountSpecification.NewInstance();
			}
			groupSpec.Description = null;
			groupSpec.Id = info.GroupName;
			return groupSpec;
		}

		public ICollection GetGroups() {
			return mGroups.Values;
		}

		public IGroupInfo CreateGroup(IGroupInfo groupInfo, string password) {
			Vmomi.Host.LocalAccountManager.AccountSpecification groupSpec = CreateGroupSpec(groupInfo);
			try {
				// A null or empty password is sent as null.
				if ((null != password) && (string.Empty != password)) {
					groupSpec.Password = password;
				} else {
					groupSpec.Password = null;
				}
				mAccountManager.CreateGroup(groupSpec);

				// Reads the new group back by exact name, requesting groups only, so the cached
				// entry holds server values such as the POSIX ID. If the search does not return
				// exactly one result, the caller's object is returned and the cache is left
				// unchanged.
				Vmomi.UserSearchResultArray usra = mUserDirectory.RetrieveUserGroups(null, groupInfo.GroupName, null, null, true, false, true);
				VpxClientCommon.VpxDebug.Assert(1 == usra.Count);
				if (1 == usra.Count) {
					groupInfo = mGroupInfoBuilder.BuildGroupInfo(usra[0]);
					mGroups[groupInfo.GroupName] = groupInfo;
				}
				return groupInfo;
			}
			catch (System.Exception error) {
				// Errors are shown to the user here and signalled to the caller by a null return.
				VpxClientCommon.Util.Dialogs.ShowException(error, VpxClient.Common.Localization.Resource.GetString("UsersGroups.GroupsEditor.CreateGroupError"));
				return null;
			}
		}

		public void UpdateGroup(IGroupInfo groupInfo) {
			Vmomi.Host.LocalAccountManager.AccountSpecification groupSpec = CreateGroupSpec(groupInfo);
			try {
				mAccountManager.UpdateUser(groupSpec);
			} catch (System.Exception) {
				throw;
			}
		}

		public void RemoveGroup(IGroupInfo groupInfo) {
			// The server call comes first, so if it throws, the cache keeps the group.
			mAccountManager.RemoveGroup(groupInfo.GroupName);
			if (mGroups.ContainsKey(groupInfo.GroupName)) {
				mGroups.Remove(groupInfo.GroupName);
			}
		}

		public void UnassignUserFromGroup(string user, string group) {
			mAccountManager.UnassignUserFromGroup(user, group);
		}

		public void AssignUserToGroup(string user, string group) {
			mAccountManager.AssignUserToGroup(user, group);
		}

		/// <summary>
		/// Looks up the cached table only, returning null for names not loaded by QueryGroups or
		/// CreateGroup.
		/// </summary>
		public IGroupInfo FindGroupInfo(string group) {
			return mGroups[group] as IGroupInfo;
		}

		/// <summary>
		/// Checks the privilege to manage local users and groups on the inventory root.
		/// </summary>
		public bool CheckManageGroupsPrivilege() {
			Vmomi.ManagedEntity rootFolder = (Vmomi.ManagedEntity)VpxClient.Common.Globals.Vmomi.Service.Inventory.Root.ManagedObject;
            return VpxClient.Common.Util.Helper.CheckPrivilegeOnEntity(rootFolder, VmomiSupport.PrivilegeIds.Host.Local.ManageUserGroups);
        }
	}
}
