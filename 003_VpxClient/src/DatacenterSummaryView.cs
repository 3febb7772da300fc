/*
 * Fills a datacenter's Summary tab with two sections of values plus annotations. ShowSummary finds
 * the datacenter's inventory node and walks the tree below it through Count. Count tallies
 * clusters, hosts, machines and templates and sums the hosts' CPU and memory into fields shared
 * across calls, which ShowSummary resets first. Datastore capacity and free space are then summed
 * from the datacenter's datastores. An inventory-change handler, hooked on refresh and unhooked on
 * cleanup, reruns ShowSummary so the counts follow the inventory.
 */
using System;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient
{
   /// <summary>
   /// The Summary tab of a datacenter: how many clusters, hosts, virtual machines, datastores and
   /// networks it holds, and the CPU, memory and storage its hosts and datastores have.
   /// </summary>
   public class DatacenterSummaryView : SummaryViewBase
   {
      private SummarySection mGeneral;
      private SummarySection mResources;

      public DatacenterSummaryView()
      {
         Name = "DatacenterSummaryView";
         mGeneral = AddSection(Resource.GetString("DatacenterSummaryView.General"));
         mResources = AddSection(Resource.GetString("DatacenterSummaryView.Resources"));
         AddAnnotationsSection();
      }

      protected override PropertyPath[] Properties
      {
         get
         {
            return new PropertyPath[] {
               VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Name,
               VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Datastore,
               VmomiSupport.MetaTypes.Vmomi.Datacenter.PropertyPath.Network,
               new PropertyPath("customValue") };
         }
      }

      protected override void RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();
         // Every inventory change from here on reruns ShowSummary; the matching removal in
         // CleanupManagedObjectRelatedData keeps the inventory from calling into a view that no
         // longer shows this datacenter.
         Globals.Vmomi.Service.Inventory.InventoryChangeListeners += OnInventoryChanged;
      }

      protected override void CleanupManagedObjectRelatedData()
      {
         Globals.Vmomi.Service.Inventory.InventoryChangeListeners -= OnInventoryChanged;
         base.CleanupManagedObjectRelatedData();
      }

      /// <summary>The counts follow the entities that enter and leave the datacenter.</summary>
      private void OnInventoryChanged(VmomiSupport.InventoryData inventory,
                                      System.Collections.Generic.List<VmomiSupport.InventoryTreeNode> changedNodes,
                                      System.Collections.Generic.List<VmomiSupport.InventoryTreeNode> removedNodes)
      {
         // Skips events that arrive when no datacenter is shown or the control is already
         // disposed.
         if (mManagedObject != null && !IsDisposed)
         {
            ShowSummary();
         }
      }

      private int mClusters, mHosts, mVms, mTemplates;
      private long mCpuMhz, mMemory;

      /// <summary>The entities already counted: a machine is found under its pool and its folder.</summary>
      private System.Collections.Generic.HashSet<VmomiSupport.InventoryTreeNode> mCounted =
         new System.Collections.Generic.HashSet<VmomiSupport.InventoryTreeNode>();

      /// <summary>Counts the clusters, hosts, machines and templates below the node.</summary>
      private void Count(VmomiSupport.InventoryTreeNode node)
      {
         // Add returns false for a node already visited, so neither it nor anything below it is
         // counted a second time.
         if (!mCounted.Add(node))
         {
            return;
         }
         if (node is VmomiSupport.ClusterNode)
         {
            mClusters++;
         }
         else if (node is VmomiSupport.HostSystemNode)
         {
            mHosts++;
            Vmomi.Host.Summary summary = ((Vmomi.HostSystem)node.ManagedObject).GetSummary();
            if (summary != null && summary.Hardware != null)
            {
               // Cast to long before multiplying so large hosts cannot overflow int; a host of 8
               // cores at 2400 MHz adds 19200 MHz.
               mCpuMhz += (long)summary.Hardware.CpuMhz * summary.Hardware.NumCpuCores;
               mMemory += summary.Hardware.MemorySize;
            }
         }
         else if (node is VmomiSupport.VirtualMachineNode)
         {
            if (((VmomiSupport.VirtualMachineNode)node).IsTemplate)
            {
               mTemplates++;
            }
            else
            {
               mVms++;
            }
         }
         // Children are walked for every kind of node, so hosts inside a cluster and machines
         // below hosts or pools are reached too.
         foreach (VmomiSupport.InventoryTreeNode child in node.childNodes)
         {
            Count(child);
         }
      }

      protected override void ShowSummary()
      {
         Vmomi.Datacenter dc = mManagedObject as Vmomi.Datacenter;
         VmomiSupport.InventoryTreeNode node = dc == null ? null : Globals.Vmomi.Service.Inventory.GetNode(dc);
         if (node == null)
         {
            return;
         }
         // The counters and the visited set are fields that keep their values between calls, so
         // each refresh must start them from zero.
         mCounted.Clear();
         mClusters = mHosts = mVms = mTemplates = 0;
         mCpuMhz = mMemory = 0;
         Count(node);
         long capacity = 0, free = 0;
         // A datastore whose summary is null adds nothing to capacity or free space, yet it still
         // counts in the datastore total shown below.
         foreach (Vmomi.Datastore datastore in dc.GetDatastore())
         {
            Vmomi.Datastore.Summary ds = datastore.GetSummary();
            if (ds != null)
            {
               capacity += ds.Capacity;
               free += ds.FreeSpace;
            }
         }

         // Layout is suspended while all the rows are set, so it is worked out once when
         // ResumeLayout(true) runs at the end.
         SuspendLayout();
         mGeneral.SetText("clusters", Resource.GetString("DatacenterSummaryView.Clusters"), mClusters.ToString());
         mGeneral.SetText("hosts", Resource.GetString("DatacenterSummaryView.Hosts"), mHosts.ToString());
         mGeneral.SetText("vms", Resource.GetString("DatacenterSummaryView.VirtualMachines"), mVms.ToString());
         mGeneral.SetText("templates", Resource.GetString("DatacenterSummaryView.Templates"), mTemplates.ToString());
         mGeneral.SetText("datastores", Resource.GetString("DatacenterSummaryView.Datastores"), dc.GetDatastore().Count.ToString());
         mGeneral.SetText("networks", Resource.GetString("DatacenterSummaryView.Networks"), dc.GetNetwork().Count.ToString());

         // Dividing the MHz total by 1000 gives GHz shown with two decimals: 19200 MHz becomes
         // "19.20".
         mResources.SetText("cpu", Resource.GetString("DatacenterSummaryView.TotalCPU"),
            String.Format(Resource.GetString("DatacenterSummaryView.GHz"), (mCpuMhz / 1000f).ToString("F2")));
         mResources.SetText("memory", Resource.GetString("DatacenterSummaryView.TotalMemory"),
            Format.Storage(mMemory, 2, "", null, "B", 1024));
         // One row holds both figures: the capacity-and-free format string takes the formatted
         // capacity first and the free space second.
         mResources.SetText("storage", Resource.GetString("DatacenterSummaryView.TotalStorage"),
            String.Format(Resource.GetString("vpxClient.HostSummaryFile.CapacityFree"),
                          Format.Storage(capacity, 2, "", null, "B", 1024), Format.Storage(free, 2, "", null, "B", 1024)));
         base.ShowSummary();
         ResumeLayout(true);
      }
   }
}
