/*
 * Hosts one toolbar at a time for the admin panel and swaps it when the active view changes. The
 * roles, sessions and logs toolbars are created fresh and wired to the matching view from the
 * parent's AdminPropView. Any other view ID is looked up in the plugin manager's toolbar table by
 * its name. Layout preferences are saved and loaded under "AdminToolbarProp".
 */
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon.Toolbars;
using EvteTo.CustomControls;

namespace VpxClient.Toolbars
{
   public class AdminToolbarContainer : VpxClientCommon.ViewData
   {
      private ToolbarBase mToolbar;

      public AdminToolbarContainer()
		{
		}

		public override void SaveToolbarProp()
		{
			SaveToolbarProp(Helper.VpxClientKey.Preferences, "UI", "AdminToolbarProp");
		}

		public override void GetToolbarProp()
		{
			GetToolbarProp(Helper.VpxClientKey.Preferences, "UI", "AdminToolbarProp");
		}

      public void ActivateToolbarsFor(ViewID view)
      {
         ToolbarBase t = null;
         // Parent must be an AdminView, or this cast throws.
         Admin.AdminPropView admin = ((Admin.AdminView)Parent).AdminPropView;
         switch (view)
         {
            case ViewID.Roles:
               t = new AdminRolesToolbar();
               ((AdminRolesToolbar)t).SetRolesView(
                  (Admin.RolesView)admin.GetView(ViewID.Roles));
               break;
            case ViewID.Sessions:
               t = new AdminSessionsToolbar();
               ((AdminSessionsToolbar)t).SetSessionsView(
                  (Admin.SessionsView)admin.GetView(ViewID.Sessions));
               break;
            case ViewID.SysLogs:
               t = new AdminLogsToolbar();
               ((AdminLogsToolbar)t).SetSysLogView(
                  (Host.SystemLog.SystemLogs)admin.GetView(ViewID.SysLogs));
               break;
            default:
               t = (ToolbarBase)Globals.ThePluginManager.Toolbars[view.ToString()];
               break;
         }

         if (t != null)
         {
            if (mToolbar != null)
            {
               // The new toolbar takes the height and the first button's text placement from the
               // previous toolbar, so switching views keeps the same look.
               if (mToolbar.Buttons.Count > 0)
               {
                  t.Height = mToolbar.Height;
                  t.SetButtonsTextOptions(mToolbar.Buttons[0].ButtonTextOptions);
               }
            }

            Controls.Clear();
            Controls.Add(t);

            // Tooltips and privilege-based disabling are applied after the toolbar joins Controls.
            t.SetButtonsTooltip();
            t.DisableNoPrivilegeButtons();

            mToolbar = t;
            DoAutoArrangeControls();
         }
         else
		 {
            // When the view has no toolbar, the container is emptied but keeps the previous
            // toolbar's height. mToolbar is kept, so the next swap still copies its layout.
            Controls.Clear();
            if (mToolbar != null)
               Height = mToolbar.Height;
         }

      }
   }
}
