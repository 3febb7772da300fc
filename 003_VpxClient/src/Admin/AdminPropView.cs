/*
 * An administration view made of tabs: Roles is always added, while Sessions, Licenses and System
 * Logs are added only when the user holds the matching privileges on the root folder. Sessions and
 * Licenses are considered only when the inventory is not a single host. After the tabs are built,
 * the constructor registers one handler for privilege changes on the root folder.
 * OnPrivilegeUpdate then puts a tab back or removes it as privileges change, and closes the
 * application when System.View is revoked. SetToolbar supplies the toolbar container, and
 * NewViewActivated switches its toolbars whenever the active tab changes.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using VmomiSupport;
using VirtualInfrastructure;

namespace VpxClient.Admin
{
	/// <summary>
	/// Summary description for AdminPropView.
	/// </summary>
	public class AdminPropView : VpxClientCommon.PropViewBase
	{
      #region Declaration
      private RolesView mRoleView;
      private SessionsView mSessionsView;
      private LicenseView mLicenseView;
      private Host.SystemLog.SystemLogs mSystemLogsView;
      private VpxClient.Toolbars.AdminToolbarContainer mToolbarContainer;

      private AdminView mParent;

      #endregion

      #region Constructors
      public AdminPropView(AdminView parent)
      {
         mParent = parent;

         // Add each page only if this user has permissions to view it.
         Vmomi.ManagedEntity rootFolder = Common.Globals.Vmomi.ServiceContent.RootFolder;
         PermissionsManager pm = Common.Globals.Vmomi.Service.PermissionsManager;

         SuspendLayout();

         mRoleView = new RolesView();
         AddTab(Common.Localization.Resource.GetString("AdminPropView.AddTab.Roles"), mRoleView, EvteTo.CustomControls.ViewID.Roles);

         if (!Common.Globals.Vmomi.Service.Inventory.IsSingleHost) 
         {
            // Each view is created whether or not its tab is added, so the instance already exists
            // if the privilege is granted later.
            mSessionsView = new SessionsView();
            // The Sessions tab needs only one of its two privileges.
            if (pm.IsPrivilegeGrantedOnEntity(rootFolder, PrivilegeIds.Sessions.GlobalMessage) || pm.IsPrivilegeGrantedOnEntity(rootFolder, PrivilegeIds.Sessions.TerminateSession))
            {
               AddTab(Common.Localization.Resource.GetString("AdminPropView.AddTab.Sessions"), mSessionsView, EvteTo.CustomControls.ViewID.Sessions);
            }

            mLicenseView = new LicenseView(mParent);
            // even though the default anchor in Designer is Top/Left they are not set for this control
            // so we should set it here 
            // the control should extend to the bottom of the screen and also stretch to the width.
            mLicenseView.Anchor = (AnchorStyles.Bottom | AnchorStyles.Top |AnchorStyles.Left | AnchorStyles.Right);

            if (pm.IsPrivilegeGrantedOnEntity(rootFolder, PrivilegeIds.Global.Licenses))
            {
               AddTab(Common.Localization.Resource.GetString("AdminPropView.AddTab.Licenses"), mLicenseView, EvteTo.CustomControls.ViewID.Licenses);
            }
         }
         
         mSystemLogsView = new Host.SystemLog.SystemLogs();
         if (pm.IsPrivilegeGrantedOnEntity(rootFolder, PrivilegeIds.Global.Diagnostics))
         {
            AddTab(Common.Localization.Resource.GetString("AdminPropView.AddTab.SystemLogs"), mSystemLogsView, EvteTo.CustomControls.ViewID.SystemLogs); 
         }
         ResumeLayout(false);

         // Runs after the tabs are added; it watches the same privileges the constructor checks,
         // plus System.View.
         RegisterPrivilegeListeners(rootFolder);
      }

      private void RegisterPrivilegeListeners(Vmomi.ManagedEntity entity)
      {
         // A single handler serves every privilege id, and OnPrivilegeUpdate tells the privileges
         // apart by e.Id.
         NotifyHandler<PrivilegeUpdateArgs> handler = new NotifyHandler<PrivilegeUpdateArgs>(this.OnPrivilegeUpdate);
         PermissionsManager pm = Common.Globals.Vmomi.Service.PermissionsManager;
         if (!Common.Globals.Vmomi.Service.Inventory.IsSingleHost) 
         {
            pm.AddHandler(entity, PrivilegeIds.Sessions.GlobalMessage, handler);
            pm.AddHandler(entity, PrivilegeIds.Sessions.TerminateSession, handler);
            pm.AddHandler(entity, PrivilegeIds.Global.Licenses, handler);
         }
         pm.AddHandler(entity, PrivilegeIds.Global.Diagnostics, handler);
         pm.AddHandler(entity, PrivilegeIds.System.View, handler);
      }

      private void OnPrivilegeUpdate(PrivilegeUpdateArgs e)
      {
         SuspendLayout();

         PermissionsManager pm = Common.Globals.Vmomi.Service.PermissionsManager;

         string name = null;
         bool allow = e.Granted;

         // Losing System.View means the user can no longer use the client, so an error is shown
         // and the application closes.
         if (e.Id == PrivilegeIds.System.View && !allow)
         {
            VpxClientCommon.Util.Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("Common.Util.AsyncErrorNoPrivsLeft"),
               VpxClient.Common.Localization.Resource.GetString("Common.Util.AsyncErrorTerminateSession"));
            Common.Globals.TheApp.Close();
            return;
         }

         if (e.Id == PrivilegeIds.Sessions.GlobalMessage || e.Id == PrivilegeIds.Sessions.TerminateSession)
         {
            // The Sessions tab depends on two privileges, so the event's own flag is not enough;
            // for example, if GlobalMessage is revoked while TerminateSession is still granted,
            // allow stays true and the tab stays.
            allow = pm.IsPrivilegeGrantedOnEntity(e.Entity, PrivilegeIds.Sessions.GlobalMessage) || 
               pm.IsPrivilegeGrantedOnEntity(e.Entity, PrivilegeIds.Sessions.TerminateSession);
            name = Common.Localization.Resource.GetString("AdminPropView.AddTab.Sessions");
         }

         if (e.Id == PrivilegeIds.Global.Licenses)
         {
            name = Common.Localization.Resource.GetString("AdminPropView.AddTab.Licenses");
         }

         if (e.Id == PrivilegeIds.Global.Diagnostics)
         {
            name = Common.Localization.Resource.GetString("AdminPropView.AddTab.SystemLogs");
         }


         // Tabs are matched by the same localized titles passed to AddTab in the constructor, so
         // the resource keys here and there must stay in step.
         if (allow)
         { 
            PutTabBack(name);
         }
         else
         {
            RemoveTab(name);
         }

         ResumeLayout(false);
      }
      #endregion

      /// <summary>
      /// Turns off the header label and alarm counter and sets the top padding before the base
      /// class builds the view.
      /// </summary>
      protected override void InitPropView() 
      {
         HasHeaderLabel = false;
         HasAlarmCounter = false;
         // space above the Xpframe on Admin view tab
         this.DockPadding.Top = 22;

         base.InitPropView();
      }

      public void SetToolbar(VpxClient.Toolbars.AdminToolbarContainer adminToolbar)
      {
         mToolbarContainer = adminToolbar;
         // mToolbarContainer is null until this call, so SetToolbar must run before
         // NewViewActivated.
         mToolbarContainer.ActivateToolbarsFor(GetActiveView().ViewID);
      }

      public EvteTo.CustomControls.ViewID GetPropViewActiveViewID()
      {
         return GetActiveView().ViewID;
      }

      public void NewViewActivated()
      {
         mToolbarContainer.ActivateToolbarsFor(GetActiveView().ViewID);
      }

      /// <summary>
      /// Delegates to the base class's Ex version; DoRename and FilteringVisible below do the same.
      /// </summary>
      public override ArrayList GetCurrSelectionObject(bool ignoreFocus) 
      {
         return GetCurrSelectionObjectEx(ignoreFocus);
      }

      public override bool DoRename()
      {
         return DoRenameEx();
      }
      #region CodeGenerated: Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdminPropView));
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.DockPadding.Top = 44;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "AdminPropView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      }
      #endregion

      public override bool FilteringVisible()
      {
         return FilteringVisibleEx();
      }
    }
}
