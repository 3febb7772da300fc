/*
 * Describes one group: its name, numeric ID, member logins, a membership test and a writable dirty
 * flag.
 */
using System;
using System.Collections.Specialized;

using Vmomi;
   
namespace VpxClient.Host.UsersGroups
{
   public interface IGroupInfo
   {
      String GroupName { get; set; }
      Int32 GroupID { get; set; }
      StringCollection Users { get; }

      bool IsMemberOfGroup(string login);
      bool IsDirty { get; set; }
   }
}
