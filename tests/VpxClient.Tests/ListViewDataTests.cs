/*
 * Exercises three list views of the client: a ListViewData limited to virtual machines, the system
 * log of the administration view, and a HostList column width carried from one list to the next.
 * Each test makes its own VcService after clearing the synchronization context. The two tests that
 * need Globals.Vmomi reset it before Initialize, and the width test resets it again in finally.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClientCommon;
using VpxClient;
using Xunit;

namespace VpxClient.Tests
{
   // Tests that make controls run one after the other: the toolkit under Mono is not safe to
   // start from several threads at once.
   [Collection("Controls")]
   public class ListViewDataTests
   {
      /// <summary>
      /// Below the cluster, only the three virtual machines may be listed; its hosts and pools are
      /// filtered out by ListedTypes.
      /// </summary>
      [Fact]
      public void ListsOnlyItsListedTypesBelowItsObject()
      {
         // Without a synchronization context the service calls back at once.
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         // The cluster holds two hosts and three pools besides its virtual machines.
         Vmomi.ClusterComputeResource cluster =
            (Vmomi.ClusterComputeResource)service.ManagedObjectIdentifiedBy["ClusterComputeResource:domain-c5"];
         using (ListViewData list = new ListViewData())
         {
            list.VIService = service;
            list.ListedTypes = new System.Type[] { typeof(Vmomi.VirtualMachine) };
            // VIService and ListedTypes are set before SetManagedObject, and the items are read
            // right after it.
            list.SetManagedObject(cluster);

            List<string> names = new List<string>();
            foreach (ListViewItem item in list.Items)
            {
               names.Add(item.Text);
            }
            // Sorted so that the comparison does not depend on the list's own order.
            names.Sort();
            Assert.Equal(new[] { "db01", "web01", "web02" }, names);
         }
      }

      /// <summary>
      /// Adds twelve roles so that the system log gets twelve matching lines. It then checks that
      /// the log view shows them in the order they were added.
      /// </summary>
      [Fact]
      public void ALongSystemLogListsItsLinesInTheLogsOrder()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         // Reset before Initialize in case another test left its service in Globals.
         VpxClient.Common.Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         VpxClient.Common.Globals.Vmomi.Initialize(service, delegate { });
         List<string> added = new List<string>();
         for (int i = 0; i < 12; i++)
         {
            VpxClient.Common.Globals.Vmomi.ServiceContent.AuthorizationManager.AddRole("Order " + i, new StringArray());
            added.Add("Role 'Order " + i + "' added");
         }
         using (Form1 main = new Form1(service))
         {
            main.ShowInTaskbar = false;
            main.Show();
            main.MainView.ShowAdministration(true);
            // SetActiveView returns the log view's control. DoEvents lets queued messages run
            // before the list is read.
            Control logs = main.MainView.AdminView.AdminPropView.SetActiveView(EvteTo.CustomControls.ViewID.SystemLogs);
            Application.DoEvents();

            List<string> shown = new List<string>();
            foreach (ListViewItem item in ((ListView)logs.Controls.Find("mListViewEx", true)[0]).Items)
            {
               // Only this test's lines count. The text after the first "] " is compared, which
               // drops each line's bracketed prefix.
               if (item.Text.Contains("'Order "))
               {
                  shown.Add(item.Text.Substring(item.Text.IndexOf("] ") + 2));
               }
            }
            Assert.Equal(added, shown);
            main.Close();
         }
      }

      /// <summary>
      /// Builds a details HostList with two columns and SavePropWhenModified on. Two lists built
      /// this way are compared below.
      /// </summary>
      private static HostList NewHostList()
      {
         HostList list = new HostList();
         list.View = View.Details;
         list.SavePropWhenModified = true;
         list.Columns.Add(new EvteTo.CustomControls.ColumnHeaderEx("Name", 100));
         list.Columns.Add(new EvteTo.CustomControls.ColumnHeaderEx("State", 100));
         return list;
      }

      [Fact]
      public void AColumnWidthTheUserSetIsRestoredInTheNextList()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VpxClient.Common.Globals.Vmomi.Reset();
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         VpxClient.Common.Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            // The width varies with the clock's seconds, from 100 to 159, so a width stored by an
            // earlier run is unlikely to match by chance.
            int width = 100 + System.DateTime.Now.Second;
            using (HostList list = NewHostList())
            {
               list.CreateControl();
               list.Columns[1].Width = width;
            }
            using (HostList list = NewHostList())
            {
               list.CreateControl();
               // A new instance with its control created; its column 1 width can only match if the
               // first list's change was kept.
               Assert.Equal(width, list.Columns[1].Width);
            }
         }
         finally
         {
            // Reset in finally so this test's service does not stay in Globals, even when the
            // assert fails.
            VpxClient.Common.Globals.Vmomi.Reset();
         }
      }
   }
}
