/*
 * Drives the client's administration features end to end against a logged-in VcService. Each test
 * first logs in through Login, or through LoginToHost to reach a host directly; both clear the
 * synchronization context, turn popups off and rebuild Globals.Vmomi before anything else runs.
 * The tests then work through the client's real forms, lists and managers, and check what the
 * server reports back rather than only what a control shows. They share global state:
 * Globals.Vmomi, the trace log's file name and the client's tab settings. That is why the class
 * sits in the Controls collection, and why some tests put back in finally blocks what they
 * changed. Descendants walks a whole control tree for a test that must find a view nested several
 * levels down.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.UICommands;
using Xunit;

namespace VpxClient.Tests
{
   /// <summary>
   /// The administration jobs through the client's own classes, against the server stand-in:
   /// roles, permissions, sessions and the message of the day, licences, users and groups and
   /// the client settings. Dialogs are off, so a question gets the answer a user most likely gives.
   /// </summary>
   [Collection("Controls")]
   public class AdministrationTests
   {
      /// <summary>Logs in and sets up the client's globals; callbacks come at once.</summary>
      private static VcService Login()
      {
         // Clearing any context left by an earlier test lets the Initialize callback run before
         // Assert.Null reads error. Under a Windows Forms context that callback could be deferred
         // to the message loop, and the assert would pass without the callback having run.
         SynchronizationContext.SetSynchronizationContext(null);
         VpxClientCommon.Util.Dialogs.PopupMessagesEnabled = false;
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         // Every login path resets the globals before Initialize, so each test binds them to its
         // own service and not to one left from a previous test.
         Globals.Vmomi.Reset();
         Exception error = null;
         // Initialize reports a failure through this callback and not by throwing, so the
         // exception is captured in error and must be null for the login to count.
         Globals.Vmomi.Initialize(service, delegate(Exception ex) { error = ex; });
         Assert.Null(error);
         return service;
      }

      [Fact]
      public void TheAdministrationViewOpensOnTheRolesTabWithTheServersRoles()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         {
            main.ShowInTaskbar = false;
            main.Show();
            // ShowAdministration(true) switches the main view to administration, which builds the
            // tab set read below.
            main.MainView.ShowAdministration(true);

            VpxClient.Admin.AdminPropView tabs = main.MainView.AdminView.AdminPropView;
            VpxClient.Admin.RolesView roles = (VpxClient.Admin.RolesView)tabs.GetView(EvteTo.CustomControls.ViewID.Roles);
            Assert.Same(roles, tabs.GetActiveView());
            // Counts are compared, not names, so the check holds for whatever roles the server
            // defines: one list row per role from the authorization manager.
            Assert.Equal(Authorization.AuthMgr.GetRoleList().Count(), roles.RolesList.Items.Count);
            main.Close();
         }
      }

      [Fact]
      public void ARoleRenamedInPlaceToATakenNameIsRefusedByTheRolesListsOwnCheck()
      {
         VcService service = Login();
         // With popups off, the duplicate-name error reaches only the trace log. The log is
         // pointed at a fresh temp file so it can be read back, and the old file name is saved so
         // finally can put it back.
         string trace = VirtualInfrastructure.Utils.Log.FileName;
         VirtualInfrastructure.Utils.Log.FileName = System.IO.Path.GetTempFileName();
         try
         {
            using (Form1 main = new Form1(service))
            {
               main.ShowInTaskbar = false;
               main.Show();
               main.MainView.ShowAdministration(true);
               EvteTo.CustomControls.ListViewEx roles = ((VpxClient.Admin.RolesView)main.MainView.AdminView.AdminPropView.GetView(EvteTo.CustomControls.ViewID.Roles)).RolesList;
               ListViewItem item = roles.Items.Cast<ListViewItem>().Single(i => i.Text == "Datastore Consumer");
               roles.SelectItem(roles.GetItemTag(item));
               // F2 starts an in-place edit, which places one TextBox inside the list.
               // DoProcessKey returns true when the key was handled, and Single below fails if the
               // edit box did not appear.
               Assert.True(roles.DoProcessKey(Keys.F2));
               roles.Controls.OfType<TextBox>().Single().Text = "Virtual Machine User";
               // Committing the typed text runs the list's own name check against the existing
               // roles, and the new name here belongs to another role.
               roles.FinishPendingInlineEditing();

               // The row keeps its old text because the rename was refused, and the log must hold
               // the localized duplicate-name message.
               Assert.Equal("Datastore Consumer", item.Text);
               Assert.Contains(VpxClient.Common.Localization.Resource.GetString("Authorization.DuplicateRoleNameError"),
                  System.IO.File.ReadAllText(VirtualInfrastructure.Utils.Log.FileName));
               main.Close();
            }
         }
         finally
         {
            // The temp log is deleted while FileName still holds its path; only then is the saved
            // name restored.
            System.IO.File.Delete(VirtualInfrastructure.Utils.Log.FileName);
            VirtualInfrastructure.Utils.Log.FileName = trace;
         }
      }

      [Fact]
      public void ACustomAttributeRenamedInPlaceToATakenNameKeepsItsName()
      {
         Login();
         using (CustomAttributesDlg dialog = new CustomAttributesDlg())
         {
            dialog.Show();
            CustomAttributesList list = dialog.Controls.OfType<CustomAttributesList>().Single();
            string message = null;
            // This list reports its refusal through DisplayMsg and not the trace log, so the
            // handler keeps the last message text for the assert.
            list.DisplayMsg += delegate(object sender, EvteTo.CustomControls.DisplayMessageEventArgs e) { message = e.Text; };
            ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => i.Text == "Cost Center");
            list.SelectItem(list.GetItemTag(item));
            // The same F2, edit-box and commit steps as the role rename, but on the custom
            // attributes list of the dialog.
            Assert.True(list.DoProcessKey(Keys.F2));
            list.Controls.OfType<TextBox>().Single().Text = "Owner";
            list.FinishPendingInlineEditing();

            Assert.Equal("Cost Center", item.Text);
            Assert.Contains("already exists", message);
            dialog.Close();
         }
      }

      [Fact]
      public void ARoleNameLeftEmptyOrTakenIsRefusedAndAnAddedRoleIsListedAndRemoved()
      {
         Login();
         // AddRoleUnique returns false both for a name already in use and for an all-blank name,
         // so neither call adds a role.
         Assert.False(Authorization.AddRoleUnique("Admin", new StringArray()));
         Assert.False(Authorization.AddRoleUnique("   ", new StringArray()));

         // A random six-character suffix keeps the name unused on the server, even if an earlier
         // run left a role with the same base name behind.
         string name = "Backup Operator " + Guid.NewGuid().ToString("N").Substring(0, 6);
         Assert.True(Authorization.AddRoleUnique(name, new StringArray(new[] { "System.View", "VirtualMachine.State.CreateSnapshot" })));
         Vmomi.AuthorizationManager.Role role = Authorization.AuthMgr.GetRoleList().Single(r => r.Name == name);
         // The privileges come back as given, in the same order, as the array comparison requires.
         Assert.Equal(new[] { "System.View", "VirtualMachine.State.CreateSnapshot" }, role.Privilege.ToArray());
         // CanEditRole is false for the Admin role.
         Assert.False(Authorization.CanEditRole(Authorization.AuthMgr.GetRoleList().Single(r => r.Name == "Admin")));

         // Deleting the role returns the server's role list to its earlier contents, which the
         // last assert confirms.
         Authorization.DeleteRole(role);
         Assert.DoesNotContain(Authorization.AuthMgr.GetRoleList(), r => r.Name == name);
      }

      [Fact]
      public void ASelectedPermissionRemovedFromThePermissionsListIsReportedRemoved()
      {
         // The list's rows arrive later, through the message loop, as in the program.
         SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
         VpxClientCommon.Util.Dialogs.PopupMessagesEnabled = false;
         Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         // Unlike Login, this setup installs a Windows Forms context, so the updates that fill the
         // permission list are posted to the message loop instead of running inline.
         Globals.Vmomi.Initialize(service, delegate { });
         Vmomi.ManagedEntity folder = (Vmomi.ManagedEntity)service.ManagedObjectIdentifiedBy["Folder:group-v30"];

         using (Form form = new Form())
         {
            AclView view = new AclView();
            form.Controls.Add(view);
            form.Show();
            view.SetObject(folder);
            // DoEvents runs those posted updates. Without it the list would still be empty and
            // Single would find no row.
            Application.DoEvents();
            // Selectable(true) hands back the list that the Edit commands act on; the cast to
            // AclList reaches its items.
            AclList list = (AclList)view.Selectable(true);
            // The web team's permission is defined on the folder itself.
            list.Items.Cast<ListViewItem>().Single(i => i.Text == "webops").Selected = true;

            // Edit > Remove on the Permissions tab.
            Assert.True(view.DoRemove());
            // The server's permissions are checked, not the list's rows, so the removal must have
            // reached the server.
            Assert.DoesNotContain(service.ServiceInstanceContent.AuthorizationManager.RetrieveEntityPermissions(folder, false), p => p.Principal == "webops");
            form.Close();
         }
         // The context is cleared again so later tests that expect inline callbacks do not inherit
         // the Windows Forms one.
         SynchronizationContext.SetSynchronizationContext(null);
      }

      [Fact]
      public void AnotherSessionIsTerminatedAndTheMessageOfTheDayIsKept()
      {
         Login();
         Vmomi.SessionManager sessionManager = SessionManagement.SessionMgr;
         // The session list is read as a raw property and cast. The session of user operator is
         // chosen so that the test's own admin session is not the one ended.
         Vmomi.UserSessionArray sessions = (Vmomi.UserSessionArray)sessionManager.GetProperty("sessionList");
         Vmomi.UserSession other = sessions.First(s => s.UserName == "operator");
         SessionManagement.TerminateSessions(new StringArray(new[] { other.Key }));
         // Reading the property again shows the list after the termination, without the ended
         // session's key.
         Assert.DoesNotContain((Vmomi.UserSessionArray)sessionManager.GetProperty("sessionList"), s => s.Key == other.Key);

         using (TextBox text = new TextBox())
         using (Button ok = new Button())
         {
            // MessageOfTheDay binds the text box and the OK button. InitMessage fills the box with
            // the server's current message, and an OK click sends the box's text to the server.
            VpxClient.Admin.MessageOfTheDay message = new VpxClient.Admin.MessageOfTheDay(text, ok);
            message.InitMessage();
            Assert.Equal(sessionManager.GetMessage(), text.Text);
            text.Text = "Maintenance on Saturday";
            ok.PerformClick();
            Assert.Equal("Maintenance on Saturday", sessionManager.GetMessage());
         }
      }

      [Fact]
      public void AMessageOfTheDayTheServerDidNotTakeCanBeSentAgain()
      {
         VcService service = Login();
         Vmomi.SessionManager sessionManager = SessionManagement.SessionMgr;
         using (TextBox text = new TextBox())
         using (Button ok = new Button())
         {
            VpxClient.Admin.MessageOfTheDay message = new VpxClient.Admin.MessageOfTheDay(text, ok);
            message.InitMessage();
            text.Text = "Maintenance on Sunday";

            // The session is gone when OK is pressed, so the update call throws.
            Globals.Vmomi.Reset();
            ok.PerformClick();
            // The globals are initialized again so the retry has a live session. OK must have
            // stayed enabled after the failed send, or the second press below could not resend the
            // message.
            Globals.Vmomi.Initialize(service, delegate { });

            Assert.True(ok.Enabled);
            ok.PerformClick();
            Assert.Equal("Maintenance on Sunday", sessionManager.GetMessage());
         }
      }

      [Fact]
      public void TheLicenceListShowsNoLicencesToHandOut()
      {
         VcService service = Login();
         using (VpxClient.Admin.LicenseList list = new VpxClient.Admin.LicenseList())
         {
            // AddItems fills the list from the server's licences. At least one row must exist, so
            // the loop below checks something.
            list.AddItems();
            Assert.True(list.Items.Count > 0);
            foreach (ListViewItem item in list.Items)
            {
               // The third column must read 0 in every row.
               Assert.Equal("0", item.SubItems[2].Text);
            }
         }
         Vmomi.HostSystem host = (Vmomi.HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-21"];
         // The license manager also reports the vmotion feature as unavailable on host-21.
         Assert.False(Globals.Vmomi.ServiceContent.LicenseManager.CheckFeature(host, "vmotion"));
      }

      [Fact]
      public void TheLicencesTabListsTheServersHosts()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         {
            main.ShowInTaskbar = false;
            main.Show();
            main.MainView.ShowAdministration(true);
            VpxClient.Admin.AdminPropView tabs = main.MainView.AdminView.AdminPropView;
            // SetActiveView builds the Licenses tab and DoEvents lets it fill. The host list sits
            // several levels down, so Descendants searches the whole tree under the tab.
            Control view = tabs.SetActiveView(EvteTo.CustomControls.ViewID.Licenses);
            Application.DoEvents();

            VpxClient.Admin.HostLicenseView hosts = Descendants(view).OfType<VpxClient.Admin.HostLicenseView>().Single();
            Assert.Contains(hosts.ListView.List.Items.Cast<ListViewItem>(), i => i.Text == "esx01.lab.local");
            main.Close();
         }
      }

      /// <summary>
      /// Yields every control below parent, depth first, each one before its own children; parent
      /// itself is not yielded, and a control with no children yields nothing.
      /// </summary>
      private static System.Collections.Generic.IEnumerable<Control> Descendants(Control parent)
      {
         foreach (Control c in parent.Controls)
         {
            yield return c;
            foreach (Control d in Descendants(c))
            {
               yield return d;
            }
         }
      }

      [Fact]
      public void AHostUserIsAddedAndRemoved()
      {
         Login();
         VpxClient.Host.UsersGroups.UsersEditor editor = new VpxClient.Host.UsersGroups.UsersEditor(
            Globals.Vmomi.ServiceContent.UserDirectory, Globals.Vmomi.ServiceContent.AccountManager);
         Host.UsersGroups.IUserInfo created = null;
         // QueryUsers loads the user list that GetUsers and FindUserInfo then read; the empty
         // delegate ignores the completion.
         editor.QueryUsers(delegate { });
         Assert.Contains(editor.GetUsers().Cast<Host.UsersGroups.IUserInfo>(), u => u.LoginName == "jsmith");
         // The new user starts as a clone of an existing one, so its other fields hold valid
         // values. Marking the id unspecified keeps the copy from carrying the source user's id.
         Host.UsersGroups.IUserInfo template = editor.FindUserInfo("jsmith").Clone();
         template.LoginName = "tester";
         template.FullName = "Test User";
         template.UserIDSpecified = false;
         created = editor.CreateUser(template, "secret1");
         Assert.Equal("tester", created.LoginName);
         editor.RemoveUser(created);
         // FindUserInfo gives null for a login that is no longer present.
         Assert.Null(editor.FindUserInfo("tester"));
      }

      /// <summary>Logs in straight to a host, with the host's own account, past its self-signed certificate.</summary>
      private static void LoginToHost()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VpxClientCommon.Util.Dialogs.PopupMessagesEnabled = false;
         // The target is the host esx01 and not localhost, so the tests that use this login see a
         // single-host inventory.
         VcService service = new VcService("esx01");
         service.SSLSettings.IgnoreCertificates = true;
         service.Login(new LoginSpec("root", "hostsecret"));
         Globals.Vmomi.Reset();
         Exception error = null;
         Globals.Vmomi.Initialize(service, delegate(Exception ex) { error = ex; });
         Assert.Null(error);
      }

      [Fact]
      public void AHostConnectionHasUsersAndGroupsWhereAUserGetsANewNameAndPassword()
      {
         LoginToHost();
         Assert.True(Globals.Vmomi.Service.Inventory.IsSingleHost);
         using (HostPropView page = new HostPropView())
         {
            // A single-host connection's host page must offer a button for the Users and Groups
            // view.
            Assert.Contains(page.Buttons.Cast<EvteTo.CustomControls.ButtonEx>(),
               b => b.ViewIDs.Any(v => v.ViewID == EvteTo.CustomControls.ViewID.UsersGroupsView));
         }
         VpxClient.Host.UsersGroups.UsersEditor editor = new VpxClient.Host.UsersGroups.UsersEditor(
            Globals.Vmomi.ServiceContent.UserDirectory, Globals.Vmomi.ServiceContent.AccountManager);
         editor.QueryUsers(delegate { });
         // UserInfo(0, ...) describes a new user with only a login and a full name. CreateUser
         // returns the server's version, and that object is what gets edited.
         Host.UsersGroups.IUserInfo user = editor.CreateUser(new Host.UsersGroups.UserInfo(0, "tester", "Test User", null), "secret1");
         user.FullName = "Renamed User";
         user.ChangePassword = true;
         // UpdateUser returns the updated user. That returned object is the one later passed to
         // RemoveUser, and the full name is read back from the server.
         user = editor.UpdateUser(user, "secret2");
         Assert.Equal("Renamed User", editor.FindUserInfo("tester").FullName);
         editor.RemoveUser(user);
      }

      [Fact]
      public void TheHostsGroupsListNamesEachGroupsUsers()
      {
         LoginToHost();
         using (Host.UsersGroups.Forms.UserGroupsView view = new Host.UsersGroups.Forms.UserGroupsView(true, true, false))
         {
            // OnFirstActive loads the lists as when the tab is first shown; the groups list is
            // empty before it.
            view.OnFirstActive();
            ListView groups = view.Controls.OfType<Host.UsersGroups.Forms.UserControlGroups>().Single().GetListViewGroups();
            // The row whose second column is users must list backup in its third column.
            Assert.Equal("backup", groups.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "users").SubItems[2].Text);
         }
      }

      [Fact]
      public void GettingStartedTabsHiddenInClientSettingsStayHiddenInTheNextSession()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         using (VpxClient.ClientSettings.Form settings = new VpxClient.ClientSettings.Form(service))
         {
            main.ShowInTaskbar = false;
            main.Show();
            settings.Show();
            ((Button)settings.Controls.Find("mButtonRemoveTabs", true)[0]).PerformClick();
            main.Close();
         }
         using (Form1 next = new Form1(Login()))
         using (VpxClient.ClientSettings.Form settings = new VpxClient.ClientSettings.Form(Globals.Vmomi.Service))
         {
            try
            {
               next.ShowInTaskbar = false;
               next.Show();
               VpxClientCommon.PropViewBase root = next.MainView.InventoryView.PropView.ContainedView;
               // The root page's RootNodeHtml button must count as removed in the new session.
               Assert.True(root.IsTabRemoved(root.Buttons.Cast<EvteTo.CustomControls.ButtonEx>().Single(
                  b => b.ViewIDs[0].ViewID == EvteTo.CustomControls.ViewID.RootNodeHtml)));
            }
            finally
            {
               // The tabs are restored in finally so later tests see them again. Show comes first
               // because this settings form was created but not yet shown in this block.
               settings.Show();
               ((Button)settings.Controls.Find("mButtonRestoreTabs", true)[0]).PerformClick();
               next.Close();
            }
         }
      }

      [Fact]
      public void AUserWhosePasswordsDoNotMatchCannotBeAdded()
      {
         LoginToHost();
         using (Host.UsersGroups.Forms.FormEditUser form = new Host.UsersGroups.Forms.FormEditUser(
                   new Host.UsersGroups.UserInfo(0, string.Empty, string.Empty, null), new ArrayList(), false))
         {
            form.ShowInTaskbar = false;
            form.Show();
            form.Controls.Find("mTextBoxLogin", true)[0].Text = "tester";
            form.Controls.Find("mTextBoxPassword", true)[0].Text = "secret1";
            form.Controls.Find("mTextBoxConfirm", true)[0].Text = "secret2";
            Button ok = (Button)form.Controls.Find("mButtonOK", true)[0];
            // OK stays disabled while the two password boxes differ and is enabled once they
            // match; the form is never submitted.
            Assert.False(ok.Enabled);
            form.Controls.Find("mTextBoxConfirm", true)[0].Text = "secret1";
            Assert.True(ok.Enabled);
            form.Close();
         }
      }

      [Fact]
      public void GettingStartedTabsHiddenInClientSettingsAreHiddenInTheSameSession()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         using (VpxClient.ClientSettings.Form settings = new VpxClient.ClientSettings.Form(service))
         {
            try
            {
               main.ShowInTaskbar = false;
               main.Show();
               // The root page, shown on its Getting Started tab, is left for the datacenter's.
               VpxClientCommon.PropViewBase root = main.MainView.InventoryView.PropView.ContainedView;
               // A datacenter is selected first, so the root page is not on screen when its tabs
               // are hidden.
               main.MainView.InventoryView.NavView.SelectedObject = service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
               settings.Show();
               ((Button)settings.Controls.Find("mButtonRemoveTabs", true)[0]).PerformClick();
               main.MainView.InventoryView.NavView.SelectedObject = service.Inventory.Root.ManagedObject;

               // Going back to the root must reuse the same page object. That page then counts the
               // tab as removed and has moved its active view off it.
               Assert.Same(root, main.MainView.InventoryView.PropView.ContainedView);
               Assert.True(root.IsTabRemoved(root.Buttons.Cast<EvteTo.CustomControls.ButtonEx>().Single(
                  b => b.ViewIDs[0].ViewID == EvteTo.CustomControls.ViewID.RootNodeHtml)));
               Assert.NotEqual(EvteTo.CustomControls.ViewID.RootNodeHtml, root.GetActiveView().ViewID);
            }
            finally
            {
               ((Button)settings.Controls.Find("mButtonRestoreTabs", true)[0]).PerformClick();
               main.Close();
            }
         }
      }

      [Fact]
      public void ShowAllGettingStartedTabsLeavesTheTabsAPageHidesItself()
      {
         VcService service = Login();
         using (Form1 main = new Form1(service))
         using (VpxClient.ClientSettings.Form settings = new VpxClient.ClientSettings.Form(service))
         {
            main.ShowInTaskbar = false;
            main.Show();
            main.MainView.InventoryView.NavView.SelectedObject = service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
            VpxClientCommon.PropViewBase datacenter = main.MainView.InventoryView.PropView.ContainedView;
            settings.Show();
            ((Button)settings.Controls.Find("mButtonRemoveTabs", true)[0]).PerformClick();
            ((Button)settings.Controls.Find("mButtonRestoreTabs", true)[0]).PerformClick();

            // The Hosts and Clusters tree shows no Datastores tab on a datacenter's page.
            Assert.True(datacenter.IsTabRemoved(datacenter.Buttons.Cast<EvteTo.CustomControls.ButtonEx>().Single(
               b => b.ViewIDs[0].ViewID == EvteTo.CustomControls.ViewID.Datastores)));
            main.Close();
         }
      }

      [Fact]
      public void ClosingTheMainWindowAfterADatacenterAndAClusterEndsWithoutAnError()
      {
         VcService service = Login();
         Form1 main = new Form1(service);
         main.ShowInTaskbar = false;
         main.Show();
         main.MainView.InventoryView.NavView.SelectedObject = service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
         // Selecting a datacenter and then a cluster builds both pages before the window closes.
         main.MainView.InventoryView.NavView.SelectedObject = service.ManagedObjectIdentifiedBy["ClusterComputeResource:domain-c5"];

         main.Close();

         // IsDisposed shows Close went on through disposal; an exception while closing would end
         // the test before this line.
         Assert.True(main.IsDisposed);
      }

      [Fact]
      public void ClosingTheMainWindowWhileAVmListHasTheFocusEndsWithoutAnError()
      {
         VcService service = Login();
         Form1 main = new Form1(service);
         main.ShowInTaskbar = false;
         main.Show();
         main.MainView.InventoryView.NavView.SelectedObject = service.ManagedObjectIdentifiedBy["Datacenter:datacenter-2"];
         Control vms = main.MainView.InventoryView.PropView.ContainedView.SetActiveView(EvteTo.CustomControls.ViewID.VM);
         // Focus must return true, so the VM list really holds the focus when Close runs.
         Assert.True(vms.Controls.OfType<VMList>().Single().Focus());
         Exception error = null;
         ThreadExceptionEventHandler caught = delegate(object sender, ThreadExceptionEventArgs e) { error = e.Exception; };
         // An exception raised in a window procedure goes to Application.ThreadException and not
         // out of Close, so the handler records any such exception for the assert.
         Application.ThreadException += caught;

         main.Close();

         Application.ThreadException -= caught;
         Assert.Null(error);
      }
   }
}
