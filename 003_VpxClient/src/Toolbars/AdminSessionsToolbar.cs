/*
 * Holds a single Terminate Session button over a sessions view. The button is enabled only when
 * the selection is non-empty, every selected item is a UserSession, and none of them is the
 * client's own current session. After each selection change, DisableNoPrivilegeButtons also
 * disables the button when the TerminateSession privilege on the root folder is missing. A click
 * passes the whole selected list to SessionManagement.TerminateSessions.
 */
using System;
using System.Collections;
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
   public class AdminSessionsToolbar : VpxClientCommon.Toolbars.ToolbarBase
   {
		private System.ComponentModel.Container components = null;
      private ButtonEx mTerminateSessionButton;

      Admin.SessionsView mSessionsView;

		public AdminSessionsToolbar()
      {
			InitializeComponent();

         mTerminateSessionButton = AddButton(
            "TerminateSession",
				Resource.GetString("Toolbars.AdminSessionsToolbar.TerminateSession"),
				Resource.GetString("Toolbars.AdminSessionsToolbar.TerminateSession"),
            "buttons/admin-sessions-terminate");
		}

      /// <summary>
      /// Must be called before the toolbar is refreshed or clicked, since both read mSessionsView.
      /// </summary>
      public void SetSessionsView(Admin.SessionsView sessionsView)
      {
         mSessionsView = sessionsView;
         mSessionsView.SelectedSessionsChanged += new EventHandler(mSessionsView_SelectedSessionsChanged);
         RefreshToolbar();
      }


      private void RefreshToolbar()
      {
         ArrayList sessions = mSessionsView.SelectedSessions;
         Vmomi.UserSession currentSession = Globals.Vmomi.CurrentSession;
         // found means every selected session may be terminated. It starts false when there is no
         // current session, so the button stays disabled in that case.
         bool found = currentSession != null;
         // When the selection is null, the loop is skipped and the null check below disables the
         // button.
         if (sessions != null && currentSession != null)
            foreach (object o in sessions)
            {
               // Any selected item that is not a UserSession disables the button.
               if (!(o is Vmomi.UserSession))
               {
                  found = false;
                  break;
               }

               // For a selection of [A, current session], the loop reaches the current session and
               // sets found to false, which disables the button.
               if (currentSession.Key == ((Vmomi.UserSession)o).Key)
               {
                  found = false;
                  break;
               }
            }


         mTerminateSessionButton.State = GetButtonState(sessions != null && sessions.Count > 0 && found);
      }

      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);
         ArrayList sessions = mSessionsView.SelectedSessions;

         switch (button.ID)
         {
            case "TerminateSession":
				   SessionManagement.TerminateSessions(sessions);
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

      private void mSessionsView_SelectedSessionsChanged(object sender, System.EventArgs e)
      {
         RefreshToolbar();
         // Order matters here. RefreshToolbar may enable the button from the selection, and
         // DisableNoPrivilegeButtons then overrides that when the privilege is missing. In the
         // reverse order, the selection result would undo the privilege check.
         DisableNoPrivilegeButtons();
      }

      /// <summary>
      /// Only ever disables the button. When the privilege is present, it just removes the tooltip
      /// and keeps the state RefreshToolbar set.
      /// </summary>
      public override void DisableNoPrivilegeButtons()
      {
         Vmomi.ManagedEntity rootFolder = Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         ButtonEx button = GetButton("TerminateSession");
         if (!Helper.CheckPrivilegeOnEntity(rootFolder, PrivilegeIds.Sessions.TerminateSession))
         {
            button.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);
         }
         else
            Helper.RemoveNoPrivilegeTooltip(this, button);
      }
   }
}
