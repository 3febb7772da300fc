/*
 * Group management contract. QueryGroups takes a completion handler that receives the editor
 * itself, GetGroups returns the groups, and the remaining members create, update and remove
 * groups, change membership by name and check the manage privilege.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using VirtualInfrastructure;


namespace VpxClient.Host.UsersGroups
{
   public interface IGroupsEditor
   {
      void QueryGroups(NotifyHandler<IGroupsEditor> completed);
      ICollection GetGroups();
      IGroupInfo CreateGroup(IGroupInfo groupSpec, String password);
      void RemoveGroup(IGroupInfo groupInfo);
      void UpdateGroup(IGroupInfo groupInfo);
      void UnassignUserFromGroup(string user, string group);
      void AssignUserToGroup(string user, string group);
      IGroupInfo FindGroupInfo(string group);
      Boolean CheckManageGroupsPrivilege();
   }
}
