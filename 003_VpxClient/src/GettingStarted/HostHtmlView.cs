/*
 * Shows the host getting-started page and keeps its commands enabled or disabled as host state and
 * permissions change. A property filter on the host, or on a compute resource's host, feeds
 * OnUpdates, and permission changes feed OnDisabledMethodChange. Both only set flags and then call
 * SetHTMLCommands, which turns the flags into a list of disabled method names. CreateVM can hold
 * the page on a wait screen until its task ends, and then show a congratulations page.
 * ChangePassword keeps the new password while users are fetched asynchronously, and
 * OnRetrieveUsers applies it to the POSIX account with Id 0.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VirtualInfrastructure;

using VmomiSupport;
using MetaTypes = VmomiSupport.MetaTypes.Vmomi;

using Vmomi;
using static Vmomi.Core.PropertyCollector;
using Vmomi.Host;

using VpxClient.Common;
using VpxClient.Common.Controls;
using UiCommands = VpxClient.Common.UiCommands;
using VpxClient.Common.Util;
using VpxClient.Host.UsersGroups;

using VpxClientCommon;
using VirtualInfrastructure.Utils;
using Utils = VirtualInfrastructure.Utils;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.GettingStarted
{
   /// <summary>
   /// Summary description for HTMLGettingStarted.
   /// </summary>
   public class HostHtmlView : HtmlViewBase
   {
      #region Private Vars
      /// <summary>
      /// CreateVM sets this while the wait page is showing, and the task handler or cleanup clears
      /// it. While it is set, LoadHtml in the multi-host client leaves the page alone, so a
      /// user-mode change cannot replace the wait page.
      /// </summary>
      private bool mLockHtmlFromUpdates;
      /// <summary>
      /// Management server address from the host summary. A nonempty value enables SwitchToVC, and
      /// it is also the address SwitchToVC passes on.
      /// </summary>
      string mServerIP;
      /// <summary>
      /// Holds the dialog's password until OnRetrieveUsers runs, which happens after ChangePassword
      /// has returned.
      /// </summary>
      string mNewPassword;
      /// <summary>
      /// Set after a successful create task. In the multi-host client, the next VisibleChanged with
      /// the view visible swaps the congratulations page back to the default page.
      /// </summary>
      bool mCongratsPageShowing;
      #endregion
      // Is host in maintenance mode?
      private bool mMaintenanceMode;
      // Is host is powered off state?
      private bool mNotPoweredOn;
      // Is host is disconnected?
      private bool mNotConnected;

      // Are we changing maintenance mode?
      private bool mChangingMaintenanceMode;

      // Does the current user have the privilege to create VM's on the root VM folder?
      private bool mNoCreateVMPriv;

      // Does the user need to change the default admin account password?
      private bool mMustChangePassword;

      // Should we allow downloading the virtual center installable
      private bool mDownloadVC;

      // Should we allow switching to connect host to virtual center
      private bool mSwitchToVC;

      private IContainer components;
      /// <summary>
      /// Makes sure the user-mode listener is removed only once, whether Dispose or the finalizer
      /// gets there first.
      /// </summary>
      private bool mDisposed;

      #region Html Constants
      /// <summary>
      /// Method names that SetHTMLCommands can put into the disabled list.
      /// </summary>
      private const string HTML_METHOD_NAME_CREATE_VM = "Vmomi.Folder.CreateVm";
      private const string HTML_METHOD_NAME_DOWNLOAD_VM = "DownloadVM";
      private const string HTML_METHOD_NAME_DOWNLOAD_VC = "DownloadVC";
      private const string HTML_METHOD_NAME_SWITCH = "SwitchToVC";
      private const string HTML_METHOD_NAME_ADMIN = "Vmomi.Host.LocalAccountManager.UpdateUser";
      private const string HTML_METHOD_NAME_LEARNMORE = "LearnMore";
      /// <summary>
      /// Size of the disabled-method array. Six is the most SetHTMLCommands can add: 2 for create,
      /// 1 for admin, 1 for switch and 2 for download, when every condition holds at once.
      /// </summary>
      private const int METHOD_NAME_COUNT = 6;
      #endregion
      #region Public Props

      /// <summary>
      /// Any one blocking flag is enough to stop creation: maintenance mode, not powered on, not
      /// connected, a maintenance-mode change in progress, or the missing privilege.
      /// </summary>
      private bool CanCreateVM
      {
         get { return !mMaintenanceMode && !mNotPoweredOn && !mNotConnected && !mChangingMaintenanceMode && !mNoCreateVMPriv; }
      }

      #endregion

      #region Construction / Destruction
      public HostHtmlView()
         : base()
      {
         InitializeComponent();

         // single host client relies on whether to open VMC or EasySetup based on user mode
         // single host client has no notion of roles.
         if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            // Stays subscribed until Dispose, which removes the handler.
            HtmlViewBase.UserModeChangeListeners += new OnUserModeChange(HostHtmlView_UserModeChange);
         }
         LoadHtml();
      }

      /// <summary>
      /// Runs Dispose(false) only when Dispose never ran, so the listener is still removed when the
      /// view is finalized without being disposed.
      /// </summary>
      ~HostHtmlView()
      {
         if (!mDisposed)
         {
            Dispose(false);
         }
      }
      #endregion

      #region UI Commands

      [Available(true)]
      public void CreateVM()
      {
         // A null task means no creation was started, so the page stays as it is.
         Vmomi.Task task = UiCommands.VirtualMachine.NewVM((ManagedEntity)ManagedObject);
         if (task != null)
         {
            if (mNewUserMode && !Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
    
                // make sure we don't send any update requests
                // while we're navigating.
                mLockHtmlFromUpdates = true;

                // The handler runs when the task ends, and it clears the lock whether the task
                // succeeded or failed.
                TaskMonitor.Watch(task, new TaskMonitor.TaskCompletionHandler(NewVMTaskCompletionHandler),
                    Globals.Vmomi.Service.UpdatesManager);

                NavigateTo("Getting_Started\\gs_create_vm_wait.html");
            }
         }
      }

      [Available(true)]
      public void ImportVM()
      {
         // Imports with no target given and with autoConnect set.
         UiCommands.VirtualMachine.ImportOvfVM(null, true /* autoConnect */);
      }

      [Available(true)]
      public void SwitchToVC()
      {
         // Only reachable in the single-host client. mServerIP comes from the ManagementServerIp
         // update in OnUpdates.
         VpxDebug.Assert(Globals.Vmomi.Service.Inventory.IsSingleHost, "Not single host!");
         if (DialogBox.ShowYesNoQs("HostHtmlView.Html.ReconnectMessage",
                                   new string[] { mServerIP }, "HostHtmlView.Html.ReconnectCaption")
             == DialogResult.Yes)
         {
            Globals.TheApp.CloseWithNewURL(mServerIP);
         }
      }

      [Available(true)]
      public void ChangePassword()
      {
         // The using block disposes the dialog on every path. Nothing happens unless the user
         // confirms with OK.
         using (ChangePassword dlg = new ChangePassword())
         {
            if (dlg.ShowDialog() == DialogResult.OK)
            {
               mNewPassword = dlg.Password;

                MethodInvocationReturnHandler retrieveUsersDelegate =
                  new MethodInvocationReturnHandler(OnRetrieveUsers);

                UserDirectory userDirectory = Globals.Vmomi.ServiceContent.UserDirectory;

                // Asks for users only, with an empty search string and no exact match. The result
                // comes back later to OnRetrieveUsers.
                userDirectory.RetrieveUserGroups(null,              // domain
                                                 string.Empty,      // searchStr
                                                   null,              // initialized to anonymous delegate if ==null
                                                   null,              // For VC 2.0, the only groups type is user
                                                   false,              // exactMatch
                                                   true,              // findUsers
                                                   false,              // findGroups
                                                   retrieveUsersDelegate
                );
            }
         }
      }

      #endregion

      #region ManagedObject updates
      protected override void RefreshManagedObjectRelatedData()
      {
         // The handler is added before the filter is built. CleanupManagedObjectRelatedData
         // removes it with a delegate to the same method.
         Globals.Vmomi.Service.PermissionsManager.AddHandler(ManagedObject as ManagedEntity,
             new NotifyHandler<EntityDisabilityUpdateArgs>(OnDisabledMethodChange));
          // we're running this in a "try" to prevent any failures from propagating
          // and breaking the UI.  Though the contract is for Create...() to throw in case of failure,
          // we need to do this here because of the uncertainty around vc build
          // numbers.
          try
          {
              CreateFilterForHost();
          }
          catch (Exception e)
          {
              Utils.Log.Trace(e);
          }
         base.RefreshManagedObjectRelatedData();
      }

      /// <summary>
      /// With no managed object there is nothing to unregister, so the flags keep their values.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData()
      {
         if (ManagedObject == null)
         {
            return;
         }

         Globals.Vmomi.Service.PermissionsManager.RemoveHandler(
            ManagedObject as ManagedEntity,
            new NotifyHandler<EntityDisabilityUpdateArgs>(OnDisabledMethodChange));

         // After the reset, the next managed object starts with create VM allowed, and with the
         // admin, switch and download commands disabled until updates arrive.
         mServerIP = null;
         mNewPassword = null;
         mLockHtmlFromUpdates = false;
         mMaintenanceMode = false;
         mNotPoweredOn = false;
         mNotConnected = false;
         mMustChangePassword = false;
         mDownloadVC = false;
         mSwitchToVC = false;
         mChangingMaintenanceMode = false;
         mNoCreateVMPriv = false;
         mCongratsPageShowing = false;

         base.CleanupManagedObjectRelatedData();
      }

      #endregion
      #region Property Updates

      /// <summary>
      /// Walks every change in every object of every filter update, and each known property sets
      /// its own flag. SetHTMLCommands runs once at the end, and only if some property was seen. If
      /// an exception stops the walk, the flags set before it are kept, and the refresh still runs.
      /// </summary>
      protected override void OnUpdates(FilterUpdateArray fUpdates)
      {
         bool refreshJavaScript = false;
         try
         {
            foreach (FilterUpdate fu in fUpdates)
            {
               foreach (ObjectUpdate ou in fu.ObjectSet)
               {
                  foreach (Change change in ou.ChangeSet)
                  {
                     if (change.Name == MetaTypes.HostSystem.PropertyPath.ConfigIssue)
                     {
                        // True only when an AdminPasswordNotChangedEvent is present and the user
                        // is allowed to call UpdateUser.
                        mMustChangePassword = ContainsAdminPasswordConfigIssue((Vmomi.Event.EventArray)change.Val);
                        refreshJavaScript = true;
                     }
                     else if (change.Name == MetaTypes.HostSystem.PropertyPath.Summary.ManagementServerIp)
                     {
                        mServerIP = (string)change.Val;
                        // The two flags always end up opposite. For example, null or "" gives
                        // switch false and download true, while any address gives switch true and
                        // download false.
                        mSwitchToVC = !string.IsNullOrEmpty(mServerIP);
                        mDownloadVC = !mSwitchToVC;
                        refreshJavaScript = true;
                     }
                     else if (change.Name == MetaTypes.HostSystem.PropertyPath.Runtime.InMaintenanceMode)
                     {
                        mMaintenanceMode = (bool)change.Val;
                        refreshJavaScript = true;
                     }
                     else if (change.Name == MetaTypes.HostSystem.PropertyPath.Runtime.PowerState)
                     {
                        // Any power state other than poweredOn counts as not powered on.
                        mNotPoweredOn = HostSystem.PowerState.poweredOn != (HostSystem.PowerState)change.Val;
                        refreshJavaScript = true;
                     }
                     else if (change.Name == MetaTypes.HostSystem.PropertyPath.Runtime.ConnectionState)
                     {
                        mNotConnected = HostSystem.ConnectionState.connected != (HostSystem.ConnectionState)change.Val;
                        refreshJavaScript = true;
                     }
                  }
               }
            }
         }
         catch (Exception e)
         {
             Utils.Log.Trace(e);
         }

         if (refreshJavaScript)
         {
            SetHTMLCommands();
         }
      }
      #endregion
      #region Html Resource manipulation
      /// <summary>
      /// Sets the base class's mDisabledMethods before calling the base method. For example, take a
      /// host in maintenance mode whose password was already changed and which has a server
      /// address. The list is then CreateVm, DownloadVM, UpdateUser, LearnMore and DownloadVC, with
      /// SwitchToVC enabled.
      /// </summary>
      protected override InvokeJavascriptResult SetHTMLCommands()
      {
         // The array is sized for the maximum, and any unfilled trailing slots stay null.
         object[] disabledMethods = new object[METHOD_NAME_COUNT];
         int nIndex = 0;
         if (!CanCreateVM)
         {
            disabledMethods[nIndex++] = HTML_METHOD_NAME_CREATE_VM;
            disabledMethods[nIndex++] = HTML_METHOD_NAME_DOWNLOAD_VM;
         }

         if (!mMustChangePassword)
         {
            disabledMethods[nIndex++] = HTML_METHOD_NAME_ADMIN;
         }

         if (!mSwitchToVC)
         {
            disabledMethods[nIndex++] = HTML_METHOD_NAME_SWITCH;
         }

         if (!mDownloadVC)
         {
            disabledMethods[nIndex++] = HTML_METHOD_NAME_LEARNMORE;
            disabledMethods[nIndex++] = HTML_METHOD_NAME_DOWNLOAD_VC;
         }

         mDisabledMethods = disabledMethods;
         return base.SetHTMLCommands();
      }
      #endregion
      #region Event handlers

      /// <summary>
      /// Works out the create-VM privilege and the maintenance-mode state again. SetHTMLCommands
      /// runs only if either one differs from the stored flag.
      /// </summary>
      private void OnDisabledMethodChange(EntityDisabilityUpdateArgs e)
      {
         bool refreshJavaScript = false;

         PermissionsManager mgr = Globals.Vmomi.Service.PermissionsManager;
         HostSystem host = mManagedObject as HostSystem;
         // For a compute resource, the privilege is checked on its host.
         if (host == null && mManagedObject is Vmomi.ComputeResource)
            host = this.VIService.Inventory.HostFor[(Vmomi.ComputeResource)mManagedObject];

         bool rootInventoryPrivilegeGood = true;
         // In the single-host client, creation also needs the privilege on the root VM folder, and
         // a null root folder blocks it. The multi-host client skips this check.
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            Folder rootFolder = Globals.Vmomi.Service.Inventory.SingleHostRootVmFolder;
            rootInventoryPrivilegeGood = rootFolder != null
                && mgr.IsPrivilegeGrantedOnEntity(rootFolder, PrivilegeIds.VirtualMachine.Inventory.Create);
         }

         bool canCreateVM = rootInventoryPrivilegeGood &&
                            mgr.IsPrivilegeGrantedOnEntity(host, PrivilegeIds.VirtualMachine.Inventory.Create);

         // Equality means the stored flag already matches, so nothing is refreshed.
         if (canCreateVM != !mNoCreateVMPriv)
         {
            mNoCreateVMPriv = !canCreateVM;
            refreshJavaScript = true;
         }

         // Counts as a change in progress only when CheckDisabledMethods returns false for both
         // ExitMaintenanceMode and EnterMaintenanceMode against the event's disabled methods.
         bool changingMaintenanceMode = !Helper.CheckDisabledMethods(e.DisabledMethods, MetaTypes.HostSystem.ExitMaintenanceMode) &&
                                        !Helper.CheckDisabledMethods(e.DisabledMethods, MetaTypes.HostSystem.EnterMaintenanceMode);

         if (changingMaintenanceMode != mChangingMaintenanceMode)
         {
            mChangingMaintenanceMode = changingMaintenanceMode;
            refreshJavaScript = true;
         }

         if (refreshJavaScript)
         {
            SetHTMLCommands();
         }
      }

      private void NewVMTaskCompletionHandler(TaskInfo ti)
      {
         // release the lock on mLockHtmlFromUpdates, so the HTML won't break
         // due to property updates to the host.
         mLockHtmlFromUpdates = false;

         if (ti.State_ == TaskInfo.State.success)
         {
            // The page stays until HostHtmlView_VisibleChanged sees the flag and reloads the
            // default page.
            NavigateTo("Getting_Started\\gs_congratulations_VM.html");
            mCongratsPageShowing = true;
         }
         // If the task failed, the UI goes back to the default page.
         else
         {
            LoadHtml();
         }
      }
      #endregion

      /// <summary>
      /// Builds a filter on a single object: the host itself, or the host of a compute resource.
      /// Connection, power and maintenance state are always requested. In the multi-host client no
      /// config issue or server IP arrives, so the admin, switch and download flags stay false, and
      /// those commands stay disabled.
      /// </summary>
      private void CreateFilterForHost()
      {
         FilterSpec fSpec = FilterSpec.NewInstance();
         ObjectSpec oSpec = ObjectSpec.NewInstance();
         ManagedObject obj = ManagedObject;
         if (obj is Vmomi.ComputeResource)
             obj = this.VIService.Inventory.HostFor[(Vmomi.ComputeResource) obj];

         oSpec.Obj = obj;
         fSpec.ObjectSet.Append(oSpec);

         PropertySpec pSpec = PropertySpec.NewInstance();
         pSpec.Type = typeof(HostSystem);
         pSpec.PathSet.Append(MetaTypes.HostSystem.PropertyPath.Runtime.ConnectionState);
         pSpec.PathSet.Append(MetaTypes.HostSystem.PropertyPath.Runtime.PowerState);
         pSpec.PathSet.Append(MetaTypes.HostSystem.PropertyPath.Runtime.InMaintenanceMode);

         // Only need the config issue and the server IP for the single host client
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            // The config issue handles admin password being default value or not
            pSpec.PathSet.Append(MetaTypes.HostSystem.PropertyPath.ConfigIssue);

            // The management server IP handles if the host is managed by VC or not
            pSpec.PathSet.Append(MetaTypes.HostSystem.PropertyPath.Summary.ManagementServerIp);
         }

         fSpec.PropSet.Append(pSpec);
         CreateFilter(fSpec);
      }

      /// <summary>
      /// The single-host client always shows its host page and ignores the lock. The multi-host
      /// client keeps the current page while the lock is set. Otherwise it picks the page from
      /// mNewUserMode.
      /// </summary>
      protected override void LoadHtml()
      {
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            NavigateTo("Getting_Started\\HostClient_gs_what_is_host.html");
         }
         else if (!mLockHtmlFromUpdates)
         {
            if (mNewUserMode)
            {
               NavigateTo("Getting_Started\\gs_create_vm.html");      
            }
            else
            {
               NavigateTo("Getting_Started\\gs_what_is_host.html");
            }
         }
      }

      private void HostHtmlView_VisibleChanged(object sender, EventArgs e)
      {
         if (Visible && mCongratsPageShowing
             && !Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            // The flag is cleared before reloading, so the default page loads only once per
            // congratulations page.
            mCongratsPageShowing = false;
            LoadHtml();
         }
      }

      void HostHtmlView_UserModeChange()
      {
         // Goes through LoadHtml, so a pending create task's wait page is kept.
         LoadHtml();
      }

      private void OnRetrieveUsers(MethodInvocation method)
      {
         // On error only the message is logged, and the password is not applied.
         if (method.Error != null)
         {
            Log.Trace(method.Error.Message);
            return;
         }

         UserSearchResultArray userList =
             method.ReturnValue as UserSearchResultArray;

         // Only the first POSIX user with Id 0 is updated. It keeps its shell access, and its full
         // name becomes the description. An update failure is shown in a dialog. If no user
         // matches, the loop ends at the debug assertion.
         foreach (UserSearchResult user in userList)
         {
             if (user is PosixUserSearchResult && ((PosixUserSearchResult)user).Id == 0)
             {
                LocalAccountManager acctMgr = Globals.Vmomi.ServiceContent.AccountManager;

                LocalAccountManager.PosixAccountSpecification newUserSpec
                    = new LocalAccountManager.PosixAccountSpecification();
                newUserSpec.ShellAccess = ((PosixUserSearchResult)user).ShellAccess;
                newUserSpec.Description = user.FullName;
                VpxDebug.Assert(mNewPassword != null && mNewPassword != string.Empty,
                                "Password is empty");
                newUserSpec.Password = mNewPassword;
                newUserSpec.Id = user.Principal;

                try
                {
                   acctMgr.UpdateUser(newUserSpec);
                }
                catch (Exception e)
                {
                   DialogBox.ShowException(e);
                }
                return;
             }
         }
         VpxDebug.Assert(false, "Unable to find admin account with pswd 0");
      }

      /// <summary>
      /// Null or empty input gives false. Otherwise it gives true for the first
      /// AdminPasswordNotChangedEvent, but only when the user has the UpdateUser privilege on the
      /// root folder.
      /// </summary>
      private bool ContainsAdminPasswordConfigIssue(Vmomi.Event.EventArray issues)
      {
         if (issues != null && issues.Count > 0)
         {
            foreach (Vmomi.Event.HostEvent hostEvent in issues)
            {
               if (hostEvent is Vmomi.Event.AdminPasswordNotChangedEvent)
               {
                  Folder rootFolder = Globals.Vmomi.Service.Inventory.RootFolder;
                  PermissionsManager permMgr = Globals.Vmomi.Service.PermissionsManager;
                  MethodName methodName = MetaTypes.Host.LocalAccountManager.UpdateUser;
                  if (Helper.HasPrivilege(rootFolder,
                                          permMgr.MethodsDisabledOnEntity(rootFolder),
                                          methodName,
                                          Helper.GetPrivilegeForMethod(methodName)))
                  {
                     return true;
                  }
               }
            }
         }
         return false;
      }

      #region IDispose
      /// <summary>
      /// components is disposed only when disposing is true. The listener removal runs once,
      /// whether disposing is true or not, and also in the single-host client, where nothing was
      /// subscribed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         if (!mDisposed)
         {
            UserModeChangeListeners -= new OnUserModeChange(HostHtmlView_UserModeChange);
            mDisposed = true;
         }
         base.Dispose(disposing);
      }
      #endregion

      /// <summary>
      /// Wires up VisibleChanged, which swaps out the congratulations page. components is not
      /// assigned here.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(HostHtmlView));
         this.SuspendLayout();
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Name = "HostHtmlView";
         this.VisibleChanged += new EventHandler(this.HostHtmlView_VisibleChanged);
         this.ResumeLayout(false);
      }
   }
}
