using System;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Toolbars;
using EvteTo.CustomControls;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Toolbar for the system logs view, with a single Export Diagnostic Data button that gathers
   /// the logs of the server and its hosts into bundles and saves them.
   /// </summary>
   public class AdminLogsToolbar : ToolbarBase
   {
      private const string ID_EXPORT_LOG = "ExportLog";

      private System.ComponentModel.Container components = null;
      private ButtonEx mExportLogButton;
      private Host.SystemLog.SystemLogs mSysLogView;

      public AdminLogsToolbar()
      {
         InitializeComponent();

         mExportLogButton = AddButton(
            ID_EXPORT_LOG,
            Resource.GetString("Toolbars.AdminLogsToolbar.ExportLog"),
            Resource.GetString("Toolbars.AdminLogsToolbar.ExportLog"),
            "buttons/admin-logs-export");
      }

      /// <summary>The system logs view the toolbar works with.</summary>
      public void SetSysLogView(Host.SystemLog.SystemLogs sysLogView)
      {
         mSysLogView = sysLogView;
      }

      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);

         switch (button.ID)
         {
            case ID_EXPORT_LOG:
               UiCommands.Admin.GenerateDiagnosticsLogs();
               break;
         }
      }

      /// <summary>
      /// Exporting needs the Diagnostics privilege at the inventory root; without it the button
      /// is disabled and says why.
      /// </summary>
      public override void DisableNoPrivilegeButtons()
      {
         Vmomi.ManagedEntity rootFolder = Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         if (!Helper.CheckPrivilegeOnEntity(rootFolder, PrivilegeIds.Global.Diagnostics))
         {
            mExportLogButton.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, mExportLogButton);
         }
         else
         {
            mExportLogButton.State = EvteTo.CustomControls.ButtonState.Normal;
            Helper.RemoveNoPrivilegeTooltip(this, mExportLogButton);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }

      #endregion
   }
}
