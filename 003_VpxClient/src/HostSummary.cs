/*
 * Fills a host's Summary tab from the host properties listed in Properties. SetObject first swaps
 * a standalone compute resource for its host, and ShowSummary then reads the host's summary into
 * the general and resources sections and lists the host's datastores and networks. The four
 * sections are added in the constructor in the order they appear, with the annotations section
 * after them. ShowSummary writes nothing when the object is not a host or has no summary or
 * hardware summary.
 */
using System;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient
{
   /// <summary>
   /// The Summary tab of a host: its hardware and state, the CPU and memory it uses of what it
   /// has, its datastores with their capacity and free space, its networks, and its custom
   /// attributes.
   /// </summary>
   public class HostSummary : SummaryViewBase
   {
      private SummarySection mGeneral;
      private SummarySection mResources;
      private SummarySection mDatastores;
      private SummarySection mNetworks;

      public HostSummary()
      {
         Name = "HostSummary";
         mGeneral = AddSection(Resource.GetString("HostSummary.General"));
         mResources = AddSection(Resource.GetString("HostSummary.Resources"));
         mDatastores = AddSection(Resource.GetString("HostSummary.Datastores"));
         mNetworks = AddSection(Resource.GetString("HostSummary.Networks"));
         AddAnnotationsSection();
      }

      /// <summary>
      /// The host properties this view works from; the datastore and custom value properties are
      /// named by their property strings rather than the meta type paths.
      /// </summary>
      protected override PropertyPath[] Properties
      {
         get
         {
            return new PropertyPath[] {
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Summary,
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Vm,
               VmomiSupport.MetaTypes.Vmomi.HostSystem.PropertyPath.Network,
               new PropertyPath("datastore"),
               new PropertyPath("customValue") };
         }
      }

      /// <summary>A host selected through its standalone compute resource is shown as the host.</summary>
      public override void SetObject(ManagedObject obj)
      {
         // A cluster is also a ComputeResource, so it is excluded here; only a non-cluster compute
         // resource is mapped to its host through the inventory's HostFor lookup.
         if (obj is Vmomi.ComputeResource && !(obj is Vmomi.ClusterComputeResource))
         {
            obj = Globals.Vmomi.Service.Inventory.HostFor[obj];
         }
         base.SetObject(obj);
      }

      protected override void ShowSummary()
      {
         Vmomi.HostSystem host = mManagedObject as Vmomi.HostSystem;
         // host is null when the object is not a HostSystem, and the summary is then treated as
         // missing.
         Vmomi.Host.Summary summary = host == null ? null : host.GetSummary();
         // Returning before SuspendLayout leaves no layout suspension open.
         if (summary == null || summary.Hardware == null)
         {
            return;
         }
         SuspendLayout();
         Vmomi.Host.HardwareSummary hw = summary.Hardware;

         // General
         mGeneral.SetText("vendor", Resource.GetString("vpxClient.HostSummaryFile.Manufacturer"), hw.Vendor);
         mGeneral.SetText("model", Resource.GetString("vpxClient.HostSummaryFile.Model"), hw.Model);
         // Cores and clock go into the CPUGHz text: 4 cores at 2400 MHz give "4" and "2.4",
         // formatted with the current culture.
         mGeneral.SetText("cpu", Resource.GetString("vpxClient.HostSummaryFile.Processor"),
            String.Format(Resource.GetString("vpxClient.HostSummary.CPUGHz"),
                          hw.NumCpuCores.ToString(), (hw.CpuMhz / 1000f).ToString()));
         mGeneral.SetText("cpuModel", Resource.GetString("vpxClient.HostSummaryFile.ProcessorType"), hw.CpuModel);
         mGeneral.SetText("nics", Resource.GetString("vpxClient.HostSummaryFile.NumofNics"), hw.NumNics.ToString());
         // State and uptime are written only when runtime information is present; uptime stays
         // empty when no boot time is known.
         if (summary.Runtime != null)
         {
            mGeneral.SetText("state", Resource.GetString("vpxClient.HostSummaryFile.State"),
               Helper.FormatHostConnectionState(summary.Runtime));
            string uptime = "";
            if (summary.Runtime.BootTime != null)
            {
               uptime = Helper.GetUpTime((DateTime)summary.Runtime.BootTime);
            }
            mGeneral.SetText("uptime", Resource.GetString("HostSummary.Uptime"), uptime);
         }
         mGeneral.SetText("vms", Resource.GetString("vpxClient.HostSummaryFile.VM"), host.GetVm().Count.ToString());
         if (summary.Config != null)
         {
            mGeneral.SetText("vmotion", Resource.GetString("vpxClient.HostSummaryFile.VMotionEnabled"),
               summary.Config.VmotionEnabled ? Resource.GetString("vpxClient.HostSummaryFile.Yes")
                                             : Resource.GetString("vpxClient.HostSummaryFile.No"));
         }

         // Resources: CPU in MHz of all cores, memory in MB.
         long cpuCapacity = (long)hw.CpuMhz * hw.NumCpuCores;
         // Memory arrives in bytes and is shown in MB: 8589934592 / 1048576 = 8192. CPU capacity
         // above is multiplied as a long so many cores times MHz cannot overflow an int.
         long memCapacity = hw.MemorySize / (1024 * 1024);
         // Missing quick stats, or a null usage inside them, count as 0, so the meter then shows 0
         // of the full capacity.
         int cpuUsage = summary.QuickStats_ == null ? 0 : summary.QuickStats_.OverallCpuUsage ?? 0;
         int memUsage = summary.QuickStats_ == null ? 0 : summary.QuickStats_.OverallMemoryUsage ?? 0;
         // The meter is given usage and capacity together with its label, for example 1200 of 9600
         // MHz for 4 cores at 2400 MHz.
         mResources.SetMeter("cpu", Resource.GetString("vpxClient.HostSummaryFile.CPUUtil"), cpuUsage, cpuCapacity,
            String.Format(Resource.GetString("HostSummary.UsageMHz"), cpuUsage, cpuCapacity));
         mResources.SetMeter("memory", Resource.GetString("vpxClient.HostSummaryFile.MemoryUtil"), memUsage, memCapacity,
            String.Format(Resource.GetString("HostSummary.UsageMB"), memUsage, memCapacity));

         // Datastores and networks
         mDatastores.RemoveRows("");
         // Each datastore row is keyed by the datastore's Suid and labelled with its summary name;
         // a datastore without a summary is skipped.
         foreach (Vmomi.Datastore datastore in host.GetDatastore())
         {
            Vmomi.Datastore.Summary ds = datastore.GetSummary();
            if (ds == null)
            {
               continue;
            }
            // An accessible datastore shows capacity and free space scaled by 1024 with two
            // digits; an inaccessible one shows only the inactive text.
            string text = ds.Accessible
               ? String.Format(Resource.GetString("vpxClient.HostSummaryFile.CapacityFree"),
                               Format.Storage(ds.Capacity, 2, "", null, "B", 1024),
                               Format.Storage(ds.FreeSpace, 2, "", null, "B", 1024))
               : Resource.GetString("vpxClient.HostSummaryFile.inactive");
            mDatastores.SetText(datastore.Suid, ds.Name, text);
         }
         mNetworks.RemoveRows("");
         // Networks are listed by name with an empty value, keyed by Suid like the datastores.
         foreach (Vmomi.Network network in host.GetNetwork())
         {
            mNetworks.SetText(network.Suid, network.GetName(), "");
         }

         // The base class's part of the summary runs while layout is still suspended, so
         // everything is laid out once in ResumeLayout.
         base.ShowSummary();
         ResumeLayout(true);
      }
   }
}
