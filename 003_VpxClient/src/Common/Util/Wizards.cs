/*
 * Permission (access rule) wizards for inventory entities. Adding permissions shows FrmAclAdd and
 * sends the chosen users and roles to each entity. Deletion is allowed only for permissions
 * defined directly on the given entity and asks for confirmation first. Editing shows FrmAclEdit
 * with values common to the selection, warns about permissions inherited from other entities, and
 * writes replacement permissions onto the given entity. All server calls go through the
 * authorization manager with AsyncError.Handler.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Collections;
using System.Drawing; // for Point
using System.Security.Cryptography.X509Certificates;

using VirtualInfrastructure;
using VpxClient.Admin;
using VpxClient.Common.Localization;
using VpxClient.Common.UICommands;

using VpxClientCommon;
using VpxClientCommon.Util;




using System.Xml.XPath;



namespace VpxClient.Common.Util
{
	public class Wizards
	{
		public Wizards() {}

        /// <summary>
        /// Wizards for setting Authorization 
        /// </summary>
        public class Authorization
        {
            /// <summary>
            /// Wraps a single entity in a list so it follows the same path as AddAclMulti.
            /// </summary>
            public static void AddAcl(
                System.Windows.Forms.Control owner,
				Vmomi.ManagedEntity entity)
            {
                ArrayList entities = new ArrayList();
            
                entities.Add(entity);
                AddAclMulti(owner, entities);
            }

            public static void AddAclMulti(
                System.Windows.Forms.Control owner,
				ArrayList entities)
            {
                try
                {
                    using (FrmAclAdd dlg = new FrmAclAdd())
                    {
                        DialogResult result = dlg.ShowDialog();

                        // The wait cursor is set after the dialog closes, whatever the result, and
                        // is put back at the end of the using block.
                        Cursor.Current = Cursors.WaitCursor;
                        if (result == DialogResult.OK)
                        {
							Vmomi.AuthorizationManager authMgr
								= Globals.Vmomi.ServiceContent.AuthorizationManager;

							foreach (object o in entities)
							{
								Vmomi.ManagedEntity me = (Vmomi.ManagedEntity) o;
								// Null entries in the list are skipped.
								if(me != null)
								{

									// A host is swapped for its compute resource, so the
									// permissions land on that resource instead; hosts inside a
									// cluster keep the permissions on the host itself.
									if (me is Vmomi.HostSystem )
									{
										Vmomi.ComputeResource cs
											= Globals.Vmomi.Service.Inventory.ComputeResourceFor[
												me as Vmomi.HostSystem];
										if (!(cs is Vmomi.ClusterComputeResource))
											me = cs;
									}

									// A new array is built for each entity from the same dialog
									// selections, so every entity receives an identical set of
									// permissions.
									Vmomi.AuthorizationManager.PermissionArray permArr
										= new Vmomi.AuthorizationManager.PermissionArray();
                            
									foreach (UserRolePair urp in dlg.GetUsers())
									{
										Vmomi.AuthorizationManager.Permission perm
											= new Vmomi.AuthorizationManager.Permission();

										perm.Principal = urp.User;
										perm.Group = urp.Group;
										perm.RoleId = urp.Role.RoleId;
										perm.Propagate = urp.Propagate;

										permArr.Append(perm);
									}

									try
									{
										// Errors are caught per entity, so a failure on one entity
										// shows a dialog and the loop goes on to the next.
										authMgr.SetEntityPermissions(me, permArr, AsyncError.Handler);
									}
									catch(System.Exception e)
									{
										Dialogs.ShowException(e);
									}
								}
							}
                        }

                        Cursor.Current = Cursors.Arrow;
                    }
                }
                catch (System.Exception e)
                {
                    Dialogs.ShowException(e);
                }
            }

            //---[ Utility ]---------------------------------------------------------

            private static bool ShowRemoveWarning()
            {
                string txt = Resource.GetString("Common.Util.RemovingAccessRule");

                // Button2 makes No the default answer.
                return Dialogs.ShowWarning(
                    txt,
                    Resource.GetString("Common.Util.ConfirmRemoval"),
                    MessageBoxButtons.YesNo,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

			//!++[ Public Wizards ]------------------------------------------------------

			public static bool CanRemoveAcl(Vmomi.ManagedEntity managedObject, ArrayList permissions)
			{
				// A null list can never be removed, while an empty list passes and returns true.
				if (permissions == null)
				{
					return false;
				}
				foreach (Vmomi.AuthorizationManager.Permission perm in permissions)
				{
					// Any permission whose Entity differs from the given object, such as one
					// inherited from a parent, blocks removal of the whole selection.
					if (managedObject != perm.Entity)
					{
						return false;
					}
				}
				return true;
			}

            public static bool DeleteAclMulti(Vmomi.ManagedEntity mo, ArrayList permissions)
            {
                if (CanRemoveAcl(mo, permissions))
                {
					try
					{
						if (ShowRemoveWarning() == true)
						{
							Vmomi.AuthorizationManager authMgr
								= Globals.Vmomi.ServiceContent.AuthorizationManager;

							foreach (Vmomi.AuthorizationManager.Permission perm in
									permissions)
							{
								// Each permission is removed by principal and group on the given
								// entity; its role is not passed.
								authMgr.RemoveEntityPermission(
											mo,
											perm.Principal,
											perm.Group,
											AsyncError.Handler);
							}

							// True means the removals were issued; a declined warning, a failed
							// check or an exception returns false.
							return true;
						}
					}
					catch(System.Exception e)
					{
						Dialogs.ShowException(e);
					}
                }

                return false;
            }
			
			//!++[ Utility	 ]-------------------------------------------------------------

			public static bool EditAcl(Vmomi.ManagedEntity managedObject, ArrayList permissions)
			{
				using (FrmAclEdit dlg = new FrmAclEdit())
				{
					//
					// Determine common initial values
					//
					int defaultRoleId = ((Vmomi.AuthorizationManager.Permission)permissions[0]).RoleId;
					bool defaultPropagate = ((Vmomi.AuthorizationManager.Permission)permissions[0]).Propagate;

					bool multipleValues = false;
					foreach (Vmomi.AuthorizationManager.Permission p in permissions)
					{
						if (p.RoleId != defaultRoleId)
						{
							multipleValues = true;
						}
						// Propagate starts checked only if every permission propagates: true and
						// false together give false.
						defaultPropagate &= p.Propagate;
					}

					// A role is preselected only when all permissions share one RoleId; mixed
					// roles leave the selection empty.
					if (!multipleValues)
					{
						dlg.SetRoleId(defaultRoleId);
					}
					else
					{
						dlg.ClearRoleSelection();
					}

					dlg.Propagate = defaultPropagate;

					//
					// Show dialog
					//
					Vmomi.ManagedEntity originalMe = managedObject;
					if (dlg.ShowDialog() == DialogResult.OK)
					{
                        Vmomi.AuthorizationManager authMgr = Globals.Vmomi.ServiceContent.AuthorizationManager;
        
						Vmomi.AuthorizationManager.Role newRole = dlg.GetRole();

                        Vmomi.AuthorizationManager.PermissionArray permArray = new Vmomi.AuthorizationManager.PermissionArray();
						foreach (Vmomi.AuthorizationManager.Permission p in permissions)
						{
							//
							// Warn when the permission is defined on another entity
							//
							if (p.Entity != originalMe)
							{
								string oldRoleName;
								try
								{
									oldRoleName = Globals.Vmomi.Service.PermissionsManager.RoleById[p.RoleId].Name;
								}
								catch
								{
									// If the old role is not found in RoleById, this permission is
									// skipped with no warning and is left out of the new array.
									continue;
								}

								string oldEntityName = Globals.Vmomi.Service.Inventory.GetName(p.Entity);

								string warning =  String.Format(Resource.GetString("AclView.Warning.NewPermission"),
									oldRoleName, oldEntityName);
								
								string warningTitle = Resource.GetString("AclView.Warning.Caption");

								if (DialogResult.Cancel == Dialogs.ShowWarning(warning, warningTitle,
									MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2))
								{
									// Cancelling any warning abandons the whole edit before
									// anything is sent to the server.
									return false;
								}
							}

							Vmomi.AuthorizationManager.Permission perm = new Vmomi.AuthorizationManager.Permission();
							
							perm.Principal		= p.Principal;
							perm.Group			= p.Group;
							// A null role from the dialog means the role was not changed, so each
							// permission keeps its own role.
							if (newRole != null)
							{
								perm.RoleId = newRole.RoleId;
							}
							else
							{
								/* Don't alter the role if unchanged  */
								perm.RoleId = p.RoleId;
							}
							perm.Propagate		= dlg.Propagate;

							permArray.Append(perm);
						}
						try
						{
							// All rebuilt permissions are set on the original entity in one call.
							authMgr.SetEntityPermissions(originalMe, permArray, AsyncError.Handler);
						}
						catch(System.Exception e)
						{
							Dialogs.ShowException(e);
							return false;
						}
					}
				}

				// A cancelled dialog also returns true; false comes only from a cancelled warning
				// or a failed server call.
				return true;
			}

			/// <summary>
			/// Returns those entries of perms whose principal and group match a permission
			/// retrieved for the compute resource. An entry is added once for every matching
			/// retrieved permission, so it can appear more than once.
			/// </summary>
			private static Vmomi.AuthorizationManager.PermissionArray GetEditableComputeResourcePermissions(Vmomi.ComputeResource cs,
                Vmomi.AuthorizationManager.PermissionArray perms)
			{
				Vmomi.AuthorizationManager.PermissionArray permsCheck 
					= Globals.Vmomi.ServiceContent.AuthorizationManager.RetrieveEntityPermissions(cs, false);

				Vmomi.AuthorizationManager.PermissionArray permsEdit = new Vmomi.AuthorizationManager.PermissionArray();

                if (permsCheck != null && permsCheck.Count > 0)
				{
					foreach (Vmomi.AuthorizationManager.Permission permEd in permsCheck)
					{
						foreach (Vmomi.AuthorizationManager.Permission perm in perms)
						{
							if (permEd.Group == perm.Group && permEd.Principal == perm.Principal)
							{
								permsEdit.Append(perm);
							}
						}
					}
				}

				return permsEdit;
			}
        }


    }
}
