/*
 * Fills a datastore's Summary tab from its summary and its host and machine lists. The General
 * section shows location, type, accessibility and the host and machine counts. The Capacity
 * section shows capacity, used space as a meter and free space, with every size formatted through
 * one helper.
 */
using System;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient
{
   /// <summary>
   /// The Summary tab of a datastore: its location, type and state, its capacity, used and free
   /// space, the hosts that mount it and the virtual machines stored on it.
   /// </summary>
   public class DatastoreSummary : SummaryViewBase
   {
      private SummarySection mGeneral;
      private SummarySection mCapacity;

      public DatastoreSummary()
      {
         Name = "DatastoreSummary";
         mGeneral = AddSection(Resource.GetString("DatastoreSummary.General"));
         mCapacity = AddSection(Resource.GetString("DatastoreSummary.Capacity"));
         AddAnnotationsSection();
      }

      protected override PropertyPath[] Properties
      {
         get
         {
            return new PropertyPath[] {
               VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Summary_,
               VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Host,
               VmomiSupport.MetaTypes.Vmomi.Datastore.PropertyPath.Vm,
               new PropertyPath("customValue") };
         }
      }

      /// <summary>
      /// Sizes are formatted with two decimals and a 1024 base, the same as the datacenter summary
      /// uses.
      /// </summary>
      private static string Size(long bytes)
      {
         return Format.Storage(bytes, 2, "", null, "B", 1024);
      }

      protected override void ShowSummary()
      {
         Vmomi.Datastore datastore = mManagedObject as Vmomi.Datastore;
         Vmomi.Datastore.Summary summary = datastore == null ? null : datastore.GetSummary();
         // Without a summary nothing is updated, so the rows keep whatever they showed before.
         if (summary == null)
         {
            return;
         }
         SuspendLayout();
         mGeneral.SetText("location", Resource.GetString("DatastoreSummary.Location"), summary.Url);
         mGeneral.SetText("type", Resource.GetString("DatastoreSummary.Type"), summary.Type);
         // The Accessible flag picks one of two localized state texts.
         mGeneral.SetText("state", Resource.GetString("DatastoreSummary.State"),
            Resource.GetString(summary.Accessible ? "DatastoreSummary.Accessible" : "DatastoreSummary.Inaccessible"));
         mGeneral.SetText("hosts", Resource.GetString("DatastoreSummary.Hosts"), datastore.GetHost().Count.ToString());
         mGeneral.SetText("vms", Resource.GetString("DatastoreSummary.VirtualMachines"), datastore.GetVm().Count.ToString());

         // Used space is derived as capacity minus free space: 500 GB capacity with 120 GB free
         // shows 380 GB used.
         long used = summary.Capacity - summary.FreeSpace;
         mCapacity.SetText("capacity", Resource.GetString("DatastoreSummary.CapacityCaption"), Size(summary.Capacity));
         // The meter's fill comes from used against capacity, and the used size is shown as its
         // label.
         mCapacity.SetMeter("used", Resource.GetString("DatastoreSummary.UsedSpace"), used, summary.Capacity, Size(used));
         mCapacity.SetText("free", Resource.GetString("DatastoreSummary.FreeSpace"), Size(summary.FreeSpace));

         base.ShowSummary();
         ResumeLayout(true);
      }
   }
}
