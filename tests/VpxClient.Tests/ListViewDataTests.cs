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
   public class ListViewDataTests
   {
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
            list.SetManagedObject(cluster);

            List<string> names = new List<string>();
            foreach (ListViewItem item in list.Items)
            {
               names.Add(item.Text);
            }
            names.Sort();
            Assert.Equal(new[] { "db01", "web01", "web02" }, names);
         }
      }
   }
}
