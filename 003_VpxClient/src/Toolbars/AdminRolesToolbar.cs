/*
 * Shows Add Role and Clone Role buttons above a roles view and enables them from the ModifyRoles
 * privilege on the inventory root folder and from the role selected in the view. The constructor
 * builds both buttons and subscribes to privilege updates for the root folder. SetRolesView ties
 * the toolbar to a view, and every selection change re-runs RefreshToolbar. RefreshToolbar
 * combines a fresh privilege check with mGranted, the last value pushed by the privilege listener.
 * Clicks are dispatched by button ID to the authorization commands.
 */
using System;
using System.Windows.Forms;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.UICommands;
using VpxClient.Common.Util;
using VpxClientCommon.Toolbars;
using EvteTo.CustomControls;


namespace VpxClient.Toolbars
{
	public class AdminRolesToolbar : ToolbarBase
	{
      private System.ComponentModel.Container components = null;
      private ButtonEx mAddRoleButton;
      private ButtonEx mCloneRoleButton;

      // Roles security properties
      private bool mGranted = true;

      /// <summary>
      /// Set by SetRolesView. RefreshToolbar and OnButtonClicked both dereference it, so
      /// SetRolesView must run before the toolbar is refreshed or clicked.
      /// </summary>
      private Admin.RolesView mRolesView;


      public AdminRolesToolbar() : base()
      {
         InitializeComponent();

         // The ID strings passed here must match the cases in OnButtonClicked.
         mAddRoleButton = AddButton("AddRole",
            Resource.GetString("Toolbars.AdminrolesToolbar.AddRole"),
            Resource.GetString("Toolbars.AdminrolesToolbar.AddRole"),
            "buttons/admin-roles-add");

         mCloneRoleButton = AddButton("CloneRole",
            Resource.GetString("Toolbars.AdminrolesToolbar.CloneRole"),
            Resource.GetString("Toolbars.AdminrolesToolbar.CloneRole"),
            "buttons/admin-roles-clone");

         mAddRoleButton.ButtonTextOptions = ButtonTextOptions.TextBelowImage;
         mCloneRoleButton.ButtonTextOptions = ButtonTextOptions.TextBelowImage;

         // Runs after both buttons exist, because the handler writes to them.
         RegisterPrivilegeListeners();
      }

      private void RegisterPrivilegeListeners()
      {
         // With no inventory root yet, no listener is registered, and button states then change
         // only through RefreshToolbar.
         if (Globals.Vmomi.Service.Inventory.Root == null)
            return;

         Vmomi.ManagedEntity rootFolder = Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         PermissionsManager pmanager = Globals.Vmomi.Service.PermissionsManager;
         pmanager.AddHandler(rootFolder, PrivilegeIds.Authorization.ModifyRoles, new VirtualInfrastructure.NotifyHandler<PrivilegeUpdateArgs>(OnPrivilegeUpdate));
      }

      private void OnPrivilegeUpdate(PrivilegeUpdateArgs e)
      {
         if (e.Id != PrivilegeIds.Authorization.ModifyRoles)
            return;

         mGranted = e.Granted;
         // A grant only removes the tooltips and leaves the button states alone. The next
         // RefreshToolbar recomputes them; a revoke disables both buttons at once.
         if (e.Granted)
         {
            Helper.RemoveNoPrivilegeTooltip(this, mAddRoleButton);
            Helper.RemoveNoPrivilegeTooltip(this, mCloneRoleButton);
         }
         else
         {
            mAddRoleButton.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, mAddRoleButton);
            mCloneRoleButton.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, mCloneRoleButton);
         }
      }


      public void SetRolesView(Admin.RolesView rolesView)
      {
         mRolesView = rolesView;
         mRolesView.SelectedRoleChanged += new EventHandler(mRolesView_SelectedRoleChanged);
         RefreshToolbar();
      }
      

		private void RefreshToolbar()
      {
         VpxDebug.Assert(mRolesView != null);

         Vmomi.ManagedEntity rootFolder = Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         bool canModifyRoles = Helper.CheckPrivilegeOnEntity(rootFolder, PrivilegeIds.Authorization.ModifyRoles);

			mAddRoleButton.State = GetButtonState(canModifyRoles);

			// Clone Role needs a selected role that holds at least one privilege, and both the
			// cached and the fresh privilege values must be true. For example, a selected role
			// with a Privilege count of 0 keeps the button disabled.
			mCloneRoleButton.State = GetButtonState(
					mRolesView.SelectedRole != null &&
					mRolesView.SelectedRole.Privilege.Count > 0 &&
               mGranted &&
               canModifyRoles);
		}

		public override void OnButtonClicked(ButtonEx button)
		{
			base.OnButtonClicked(button);
			// Read before the switch, so this line runs for either button and needs mRolesView
			// set.
			Vmomi.AuthorizationManager.Role selectedRole = mRolesView.SelectedRole;

			switch (button.ID)
			{
				case "AddRole":
					Authorization.AddRoleFromUI();
					break;
				case "CloneRole":
					// RefreshToolbar enables Clone Role only while a role is selected.
					VpxDebug.Assert(selectedRole != null);
					Authorization.CloneRole(selectedRole.RoleId);
					break;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

      private void mRolesView_SelectedRoleChanged(object sender, System.EventArgs e)
      {
         RefreshToolbar();
      }


	}
}
