/*
 * User management contract parallel to the groups editor. QueryUsers reports through a handler
 * that receives the editor, CreateUser and UpdateUser take a password and return an IUserInfo, and
 * AttachGroup and DetachGroup change membership.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VirtualInfrastructure;


namespace VpxClient.Host.UsersGroups
{
	public interface IUsersEditor
	{
		void QueryUsers(NotifyHandler<IUsersEditor> completed);
		ICollection GetUsers();
		IUserInfo CreateUser( IUserInfo userSpec, String password);
		void RemoveUser(IUserInfo userInfo);
		IUserInfo UpdateUser(IUserInfo userInfo, String password);
		IUserInfo RefetchUser(IUserInfo userInfo);
		void AttachGroup(IUserInfo userInfo, string group);
		void DetachGroup(IUserInfo userInfo, string group);
		IUserInfo FindUserInfo(string user);
		Boolean CheckManageUsersPrivilege();
	}
}
