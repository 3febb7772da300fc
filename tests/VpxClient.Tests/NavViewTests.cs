/*
 * Builds the navigation tree from a logged-in service and checks which nodes it shows and which
 * node it selects. Each test clears the synchronization context so service callbacks run inline,
 * then logs in and gives the service to a NavView. It sets a tree style and calls InitTree, then
 * changes the filter, the style or the inventory and reads the TreeView straight back.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClientCommon;
using Xunit;

namespace VpxClient.Tests
{
   // Tests that make controls run one after the other: the toolkit under Mono is not safe to
   // start from several threads at once.
   [Collection("Controls")]
   public class NavViewTests
   {
      /// <summary>
      /// Collects every node's text in pre-order, each parent before its children, by recursing
      /// into Nodes. An empty collection gives an empty list, so a label is found at any depth or
      /// not at all.
      /// </summary>
      private static List<string> Names(TreeNodeCollection nodes)
      {
         List<string> names = new List<string>();
         foreach (TreeNode node in nodes)
         {
            names.Add(node.Text);
            names.AddRange(Names(node.Nodes));
         }
         return names;
      }

      [Fact]
      public void FilterDecidesWhetherAPoweredOffVmIsShown()
      {
         // Without a synchronization context the service calls back at once.
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         using (NavView nav = new NavView())
         {
            nav.Service = service;
            nav.TreeStyle = NavView.TreeStyles.HostClust;
            nav.TreeFilter = NavView.TreeFilters.ShowSuspendedVM;
            // The tree is built only after the service, style and filter are set. The assertions
            // read it at once, with no wait, because the callbacks arrive inline.
            nav.InitTree(null);

            // web02 is powered off, test01 suspended.
            Assert.DoesNotContain("web02", Names(nav.NavTree.Nodes));
            Assert.Contains("test01", Names(nav.NavTree.Nodes));

            // The filter is changed on a tree that is already built, and web02 must appear with no
            // second InitTree call. The flags are OR-ed, so suspended and powered-off machines
            // both pass.
            nav.TreeFilter = NavView.TreeFilters.ShowSuspendedVM | NavView.TreeFilters.ShowPoweredOffVM;

            Assert.Contains("web02", Names(nav.NavTree.Nodes));
         }
      }

      [Fact]
      public void AnotherInventoryViewSelectsTheShownAncestorOfTheSelection()
      {
         // Without a synchronization context the service calls back at once.
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         using (NavView nav = new NavView())
         {
            nav.Service = service;
            nav.TreeStyle = NavView.TreeStyles.HostClust;
            nav.InitTree(null);
            ManagedObject test01 = service.ManagedObjectIdentifiedBy["VirtualMachine:vm-34"];
            nav.SelectedObject = test01;
            // Assert.Same checks that SelectedObject hands back this very instance, not an equal
            // one.
            Assert.Same(test01, nav.SelectedObject);

            // The networks view has no virtual machines: the datacenter above it is selected.
            nav.TreeStyle = NavView.TreeStyles.Networks;

            // A non-null TreeView shows that the selected node belongs to the tree after the style
            // change, not to a node left from the earlier tree.
            Assert.NotNull(nav.NavTree.SelectedNode.TreeView);
            Assert.Equal("Lab", nav.NavTree.SelectedNode.Text);
         }
      }

      [Fact]
      public void ARemovedSelectionHandsTheSelectionToItsParent()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         using (NavView nav = new NavView())
         {
            nav.Service = service;
            nav.TreeStyle = NavView.TreeStyles.HostClust;
            nav.InitTree(null);
            ManagedObject test01 = service.ManagedObjectIdentifiedBy["VirtualMachine:vm-34"];
            nav.SelectedObject = test01;
            // The parent's label is read before the removal, while the selected node is still the
            // machine's.
            string parent = nav.NavTree.SelectedNode.Parent.Text;

            nav.RemoveNode(service.Inventory.GetNode(test01));

            Assert.Equal(parent, nav.NavTree.SelectedNode.Text);
         }
      }
   }
}
