/*
 * Shows a resource pool's summary. ShowSummary reads the pool's summary and fills the General
 * section with counts of machines and child pools. It then calls ShowAllocation twice, once for
 * CPU and once for memory, each with its own section, usage divisor and unit text. Rows are set by
 * fixed keys, so a later refresh overwrites the same rows. The whole update runs between
 * SuspendLayout and ResumeLayout, and base.ShowSummary fills its own sections inside that same
 * pass.
 */
using System;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient
{
   /// <summary>
   /// The Summary tab of a resource pool: the pool's machines and child pools, and for CPU (MHz)
   /// and memory (MB) its reservation, limit, shares, whether the reservation may grow, and what
   /// is used and still unreserved.
   /// </summary>
   public class ResourceSummary : SummaryViewBase
   {
      private SummarySection mGeneral;
      private SummarySection mCpu;
      private SummarySection mMemory;

      public ResourceSummary()
      {
         Name = "ResourceSummary";
         mGeneral = AddSection(Resource.GetString("ResourceSummary.General"));
         mCpu = AddSection(Resource.GetString("ResourceSummary.CPU"));
         mMemory = AddSection(Resource.GetString("ResourceSummary.Memory"));
         AddAnnotationsSection();
      }

      /// <summary>
      /// The first three paths cover what ShowSummary reads: the summary for configuration and
      /// runtime, and the vm and resourcePool lists it counts.
      /// </summary>
      protected override PropertyPath[] Properties
      {
         get
         {
            return new PropertyPath[] {
               VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Summary_,
               VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.Vm,
               VmomiSupport.MetaTypes.Vmomi.ResourcePool.PropertyPath.ResourcePool_,
               new PropertyPath("customValue") };
         }
      }

      /// <summary>Shows one resource: the allocation's values in the unit given ("MHz" or "MB").</summary>
      private static void ShowAllocation(SummarySection section, Vmomi.ResourceAllocationInfo allocation,
                                         Vmomi.ResourcePoolResourceUsage usage, long unit, string format)
      {
         // With no allocation nothing is written, so the section keeps whatever rows it already
         // shows.
         if (allocation == null)
         {
            return;
         }
         section.SetText("reservation", Resource.GetString("ResourceSummary.Reservation"),
            String.Format(format, allocation.Reservation ?? 0));
         // A limit that is missing or negative, such as -1, reads as Unlimited; reservation and
         // limit are formatted as they come, without the unit divisor.
         section.SetText("limit", Resource.GetString("ResourceSummary.Limit"),
            allocation.Limit == null || allocation.Limit < 0
               ? Resource.GetString("ResourceSummary.Unlimited") : String.Format(format, allocation.Limit));
         if (allocation.Shares != null)
         {
            section.SetText("shares", Resource.GetString("ResourceSummary.Shares"),
               String.Format(Resource.GetString("ResourceSummary.SharesValue"),
                             Resource.GetString("ResourceSummary.SharesLevel." + allocation.Shares.Level_.ToString()),
                             allocation.Shares.Shares));
         }
         // A missing ExpandableReservation reads as No, the same as false.
         section.SetText("expandable", Resource.GetString("ResourceSummary.Expandable"),
            Resource.GetString(allocation.ExpandableReservation == true ? "ResourceSummary.Yes" : "ResourceSummary.No"));
         if (usage != null)
         {
            // Only the usage figures are divided by unit, with integer division: for memory
            // 536870912 / 1048576 gives 512. SetMeter then fills OverallUsage out of MaxUsage in
            // thousandths.
            section.SetMeter("used", Resource.GetString("ResourceSummary.Used"), usage.OverallUsage / unit,
               usage.MaxUsage / unit, String.Format(format, usage.OverallUsage / unit));
            section.SetText("reserved", Resource.GetString("ResourceSummary.ReservationUsed"),
               String.Format(format, usage.ReservationUsed / unit));
            section.SetText("unreserved", Resource.GetString("ResourceSummary.Unreserved"),
               String.Format(format, usage.UnreservedForPool / unit));
         }
      }

      protected override void ShowSummary()
      {
         Vmomi.ResourcePool pool = mManagedObject as Vmomi.ResourcePool;
         Vmomi.ResourcePool.Summary summary = pool == null ? null : pool.GetSummary();
         // A missing pool, summary or config returns before SuspendLayout, so the sections stay as
         // they were and the layout calls stay balanced.
         if (summary == null || summary.Config == null)
         {
            return;
         }
         SuspendLayout();
         mGeneral.SetText("vms", Resource.GetString("ResourceSummary.VirtualMachines"), pool.GetVm().Count.ToString());
         mGeneral.SetText("pools", Resource.GetString("ResourceSummary.ResourcePools"), pool.GetResourcePool().Count.ToString());
         // A summary without runtime passes null usage, so only the configuration rows are set.
         ShowAllocation(mCpu, summary.Config.CpuAllocation, summary.Runtime == null ? null : summary.Runtime.Cpu,
                        1, Resource.GetString("ResourceSummary.MHz"));
         ShowAllocation(mMemory, summary.Config.MemoryAllocation, summary.Runtime == null ? null : summary.Runtime.Memory,
                        1024 * 1024, Resource.GetString("ResourceSummary.MB"));
         base.ShowSummary();
         ResumeLayout(true);
      }
   }
}
