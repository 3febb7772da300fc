/*
 * Describes one user account. UserIDSpecified is a separate flag beside UserID, and Groups is a
 * single string kept next to the GroupNames collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Vmomi;

namespace VpxClient.Host.UsersGroups
{
   public interface IUserInfo
   {
      String FullName { get; set; }
      String LoginName { get; set; }
      Boolean UserIDSpecified { get; set; }
      Int32 UserID { get; set; }
      String Groups { get; set; }
      ICollection GroupNames { get; }
      IUserInfo Clone();
      Boolean ShellAccess { get; set; }
      Boolean ChangePassword { get; set; }
   }
}
