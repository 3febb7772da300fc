/*
 * Role-management commands that connect role dialogs to the server's authorization manager. They
 * check role names, add, clone, rename and delete roles, and report failures through error dialogs
 * rather than by throwing. Roles are looked up in the cached map PermissionsManager.RoleById.
 * Changes are sent through a lazily cached AuthorizationManager. The static NewRoleName and
 * EditRoleName fields record the name of a role just created or cloned. RoleEdited and RoleDeleted
 * notify listeners. Deletions fire RoleDeleted themselves, while FireRoleEdited is left for
 * callers to raise.
 */
using System;
using System.Collections;

using VirtualInfrastructure;


using VpxClient.Admin;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using System.Windows.Forms;

namespace VpxClient.Common.UICommands
{
    /// <summary>
    /// Static-only holder for role commands; the private constructor stops it from being
    /// instantiated.
    /// </summary>
    public class Authorization
    {
        private Authorization()
        {
        }

        //---[ Properties ]----------------------------------------------------------

        private static Vmomi.AuthorizationManager _authMgr = null;
        /// <summary>
        /// The manager is read from Globals once, on the first access that finds the field null;
        /// later reads return the cached reference without consulting Globals again.
        /// </summary>
        public static Vmomi.AuthorizationManager AuthMgr
        {
            get
            {
                if (_authMgr == null)
                {
                    _authMgr = Globals.Vmomi.ServiceContent.AuthorizationManager;
                }
                return _authMgr;
            }
        }

        //---[ Wizard Methods ]------------------------------------------------------

        public static bool AddRoleFromUI()
        {
            // Returns true only when the add-role dialog closes with OK; any other result,
            // including closing the window, gives false.
            bool rt = false;

            using (AddRoleForm form = new AddRoleForm())
            {
                form.Init();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    rt = true;
                }
            }

            return rt;
        }

        /// <summary>
        /// Set to the trimmed name just before a role is added or cloned, and reset to null when
        /// that call throws, so readers see the name only while a creation has not failed.
        /// </summary>
        public static string NewRoleName = null;

        public static bool AddRoleUnique(string roleName, VirtualInfrastructure.StringArray privIds)
        {
            // A null name is treated like an empty one, so null, "" and "   " all end up showing
            // the empty-name error.
            string trimmedName = roleName != null ? roleName.Trim() : String.Empty;
            if (trimmedName == String.Empty)
            {
                ShowEmptyRoleNameError();
            }
            else
            {
                // The duplicate check uses the trimmed name, so " Admin " collides with an
                // existing role named "Admin".
                if (RoleExists(trimmedName))
                {
                    ShowDuplicateRoleError();
                }
                else
                {
                    try
                    {
                        // The name is published before AddRole, so it is already set during the
                        // call and must be cleared in the catch if the server rejects the role.
                        NewRoleName = trimmedName;

                        AuthMgr.AddRole(trimmedName, privIds);

                        return true;
                    }
                    catch (Exception e)
                    {
                        NewRoleName = null;

                        Dialogs.ShowException(e);
                    }
                }
            }

            // Reached after either validation error or after a failed AddRole; only a successful
            // AddRole returns true.
            return false;
        }

        public static string EditRoleName = null;

        public static bool EditRoleFromUI(Vmomi.AuthorizationManager.Role role)
        {
            bool rt = false;

            // System roles and null never open the dialog, so the method returns false without
            // showing anything.
            if (CanEditRole(role))
            {
                using (EditRoleForm form = new EditRoleForm())
                {
                    form.Init();
                    form.CurrentRole = role;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        rt = true;
                    }
                }
            }

            return rt;
        }

        /// <summary>
        /// Deletes several roles after a single confirmation and an optional options dialog. A null
        /// or empty list does nothing.
        /// </summary>
        public static void DeleteRoleMulti(ArrayList roles)
        {
            if (roles == null || roles.Count <= 0)
            {
                return;
            }

            DialogResult result = DialogResult.Cancel;

            string txt = Resource.GetString("Authorization.DeleteRoleWarning");
            string title = Resource.GetString("Authorization.DeleteRoleWarningTitle");
            // Button2 makes Cancel the default, so pressing Enter on the warning aborts the whole
            // batch.
            result = Dialogs.ShowWarning(txt, title, MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2);

            if (result != DialogResult.OK)
            {
                return;
            }

            ArrayList rolesUsed = new ArrayList();

            foreach (Vmomi.AuthorizationManager.Role role in roles)
            {
                // A role counts as in use when the server returns at least one permission for it;
                // only such roles are passed to the options form.
                Vmomi.AuthorizationManager.PermissionArray privs = AuthMgr.RetrieveRolePermissions(role.RoleId);
                if (privs.Count > 0)
                {
                    rolesUsed.Add(role);
                }
            }

            bool removeRule = true;

            // The options form appears only when at least one selected role is in use; otherwise
            // removeRule stays true and every role is removed directly.
            if (rolesUsed.Count > 0)
            {
                using (DeleteRoleOptionsForm form = new DeleteRoleOptionsForm())
                {
                    form.Init(rolesUsed);
                    if (form.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }
                    // One answer from the form applies to every role in the batch, including roles
                    // that are not in use.
                    removeRule = form.FailIfUsed;
                }
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Roles are removed in list order and each fires RoleDeleted right after its own
                // removal. If the third of five removals throws, the first two are already deleted
                // and announced, and the last three are never attempted.
                foreach (Vmomi.AuthorizationManager.Role role in roles)
                {
                    AuthMgr.RemoveRole(role.RoleId, removeRule);
                    Authorization.FireRoleDeleted(role);
                }
            }
            catch (System.Exception e)
            {
                Dialogs.ShowException(e);
            }
            finally
            {
                // Runs on success and on failure, so the wait cursor never outlives the loop.
                Cursor.Current = Cursors.Arrow;
            }
        }

        public static void DeleteRole(Vmomi.AuthorizationManager.Role role)
        {
            if (CanDeleteRole(role))
            {
                // Permissions are queried only after CanDeleteRole passes, so system roles never
                // reach the server call.
                Vmomi.AuthorizationManager.PermissionArray privs = AuthMgr.RetrieveRolePermissions(role.RoleId);

                bool removeRule = true;

                // A role with no permissions skips the options form and is removed with removeRule
                // left at true.
                if (privs.Count > 0)
                {
                    using (DeleteRoleOptionsForm form = new DeleteRoleOptionsForm())
                    {
                        form.Init(role);

                        if (form.ShowDialog() == DialogResult.Cancel)
                        {
                            return;
                        }
                        removeRule = form.FailIfUsed;
                    }
                }

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Like the batch path, takes the flag from the options form when the role is
                    // in use.
                    AuthMgr.RemoveRole(role.RoleId, removeRule);
                    Authorization.FireRoleDeleted(role);
                }
                catch (System.Exception e)
                {
                    Dialogs.ShowException(e);
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Renames the specified role
        /// </summary>
        /// <param name="roleId">Id of the role to be renamed</param>
        /// <param name="newName">New role name</param>
        /// <returns>Role.  Null indicates failure.</returns>
        public static Vmomi.AuthorizationManager.Role RenameRole(int roleId, string newName)
        {
            // The role's current privileges are read and sent back unchanged, so UpdateRole
            // changes only the name.
            VirtualInfrastructure.StringArray privIds = GetPrivIds(roleId);
            AuthMgr.UpdateRole(roleId, newName, privIds);
            // The result is read again from the local RoleById map rather than taken from the
            // server call.
            return FindRole(roleId);
        }

        /// <summary>
        /// Both events are static and are raised with a null sender; handlers should read the role
        /// from RoleEventArgs.
        /// </summary>
        public static event RoleEventHandler RoleEdited;
        public static event RoleEventHandler RoleDeleted;

        //---[ Utility ]-------------------------------------------------------------

        private static void ShowDuplicateRoleError()
        {
            string txt = Resource.GetString("Authorization.DuplicateRoleNameError");
            string title = Resource.GetString("Common.Util.Error");
            Dialogs.ShowError(txt, title);
        }

        private static void ShowEmptyRoleNameError()
        {
            string txt = Resource.GetString("Authorization.RoleNameEmpty");
            // Uses a different title resource key from ShowDuplicateRoleError.
            string title = Resource.GetString("ErrorDialogTitle");
            Dialogs.ShowError(txt, title);
        }

        /// <summary>
        /// Compares trimmed names exactly (case-sensitive) against every role in RoleById; roleName
        /// must be non-null because Trim is called on it, and roles without a Name are skipped.
        /// </summary>
        public static bool RoleExists(string roleName)
        {
            String trimmedName = roleName.Trim();
            VmomiSupport.Int2RoleIMap roleMap = Globals.Vmomi.Service.PermissionsManager.RoleById;

            foreach (Vmomi.AuthorizationManager.Role role in roleMap.Values)
            {
                if (role.Name != null && role.Name.Trim() == trimmedName)
                {
                    return true;
                }
            }

            return false;
        }

        public static void CloneRole(int roleId)
        {
            // The previous cursor is saved so it can be restored on both the success and the
            // exception path.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Vmomi.AuthorizationManager.Role role = FindRole(roleId);
                if (role != null)
                {
                    // The copy's name is built from the source role's label, and its privilege set
                    // is passed unchanged to AddRole.
                    string uniqueName = GetUniqueClonedRoleName(role.Info.Label);
                    NewRoleName = uniqueName;
                    // EditRoleName is set together with NewRoleName, and both are cleared if
                    // AddRole throws.
                    EditRoleName = uniqueName;
                    AuthMgr.AddRole(uniqueName, role.Privilege);
                }
                Cursor.Current = oldCursor;
            }
            catch (System.Exception e)
            {
                NewRoleName = null;
                EditRoleName = null;
                Cursor.Current = oldCursor;
                Dialogs.ShowException(e);
            }
        }

        /// <summary>
        /// First tries the formatted name alone; if it is taken, appends " 1", " 2" and so on. If
        /// the formatted name F and "F 1" already exist, the loop checks "F 1", then returns "F 2".
        /// The loop has no upper bound and ends only when a free name is found.
        /// </summary>
        public static string GetUniqueClonedRoleName(string name)
        {
            string format = Resource.GetString("Authorization.CopyOfFormat");
            string uniqueName = String.Format(format, name);
            if (IsRoleNameUnique(uniqueName))
            {
                return uniqueName;
            }

            int num = 1;
            do
            {
                uniqueName = String.Format(format, name) + " " + num;
                num++;
            } while (!IsRoleNameUnique(uniqueName));

            return uniqueName;
        }

        /// <summary>
        /// Unlike RoleExists, this compares against both Name and Info.Label and does no trimming,
        /// so "X " and "X" count as different names.
        /// </summary>
        private static bool IsRoleNameUnique(string name)
        {
            VmomiSupport.Int2RoleIMap roleMap = Globals.Vmomi.Service.PermissionsManager.RoleById;

            foreach (Vmomi.AuthorizationManager.Role role in roleMap.Values)
            {
                if (role.Name == name || role.Info.Label == name)
                {
                    return false;
                }
            }

            return true;
        }

        private static VirtualInfrastructure.StringArray GetPrivIds(int roleId)
        {
            // The role must exist in RoleById, because its Privilege is read without a null check.
            Vmomi.AuthorizationManager.Role role = FindRole(roleId);
            return role.Privilege;
        }

        public static Vmomi.AuthorizationManager.Role FindRole(int roleId)
        {
            return Globals.Vmomi.Service.PermissionsManager.RoleById[roleId];
        }

        /// <summary>
        /// Matches Info.Label exactly, returns the first match in map order, and returns null when
        /// no label matches.
        /// </summary>
        public static Vmomi.AuthorizationManager.Role FindRoleByName(string roleName)
        {
            VmomiSupport.Int2RoleIMap roleMap = Globals.Vmomi.Service.PermissionsManager.RoleById;

            foreach (Vmomi.AuthorizationManager.Role role in roleMap.Values)
            {
                if (role.Info.Label == roleName)
                {
                    return role;
                }
            }

            return null;
        }

        /// <summary>
        /// Edit, delete and rename share one rule: the role must be non-null and not a system role.
        /// </summary>
        public static bool CanEditRole(Vmomi.AuthorizationManager.Role role)
        {
            return role != null && !role.System;
        }

        public static bool CanDeleteRole(Vmomi.AuthorizationManager.Role role)
        {
            return role != null && !role.System;
        }

        public static bool CanRenameRole(Vmomi.AuthorizationManager.Role role)
        {
            return role != null && !role.System;
        }

        //---[ Event Support ]-------------------------------------------------------

        public delegate void RoleEventHandler(object sender, RoleEventArgs e);

        public class RoleEventArgs : EventArgs
        {
            public readonly Vmomi.AuthorizationManager.Role role;

            public RoleEventArgs(Vmomi.AuthorizationManager.Role role)
            {
                this.role = role;
            }
        }

        /// <summary>
        /// Raising the event does nothing when there are no subscribers.
        /// </summary>
        public static void FireRoleEdited(Vmomi.AuthorizationManager.Role role)
        {
            if (RoleEdited != null)
            {
                RoleEdited(null, new RoleEventArgs(role));
            }
        }

        public static void FireRoleDeleted(Vmomi.AuthorizationManager.Role role)
        {
            if (RoleDeleted != null)
            {
                RoleDeleted(null, new RoleEventArgs(role));
            }
        }

    }
}
