// The server stand-in's performance queries (PerformanceManager.QueryProviderSummary,
// QueryAvailableMetric, QueryStats, QueryCompositeStats). Samples are not stored: each one is
// computed when asked, from the entity's state now (its configured size, its power or connection
// state and the usage in its quick stats) shaped by a fixed function of the sample's time, so the
// same entity at the same time always gives the same value and a series moves over time.
// Hosts and virtual machines have real-time samples (every 20 seconds, kept one hour) and
// summarized ones at the historical intervals (stubs/Server/inventory.xml); clusters and
// resource pools have summarized ones only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using Vmomi;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      /// <summary>Seconds between two real-time samples.</summary>
      private const int PerfRefreshRate = 20;
      /// <summary>Seconds of real-time samples kept.</summary>
      private const int PerfRealTimeLength = 3600;

      private static readonly DateTime sPerfEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

      #region Calls

      public PerformanceManager.ProviderSummary QueryPerfProviderSummary(PerformanceManager perfManager, ManagedObject entity)
      {
         CheckPerfEntity(entity);
         PerformanceManager.ProviderSummary summary = new PerformanceManager.ProviderSummary();
         summary.Entity = entity;
         summary.CurrentSupported = HasRealTimeStats(entity);
         summary.SummarySupported = HasSummarizedStats(entity);
         summary.RefreshRate = summary.CurrentSupported ? PerfRefreshRate : -1;
         return summary;
      }

      /// <summary>
      /// The metrics of the entity: the real-time ones when the interval is the refresh rate (none
      /// while a machine is not running or a host not connected), else the summarized ones.
      /// </summary>
      public PerformanceManager.MetricIdArray QueryAvailablePerfMetric(PerformanceManager perfManager, ManagedObject entity,
         DateTimeOptional beginTime, DateTimeOptional endTime, IntOptional intervalId)
      {
         CheckPerfEntity(entity);
         if (beginTime != null && endTime != null && beginTime.Value > endTime.Value)
         {
            throw new Vmomi.Fault.InvalidArgument("The begin time is later than the end time.");
         }
         bool realTime = intervalId != null && intervalId.Value == PerfRefreshRate;
         if (intervalId != null && !realTime && FindPerfInterval(perfManager, intervalId.Value) == null)
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("There is no interval of {0} seconds.", intervalId.Value));
         }
         PerformanceManager.MetricIdArray result = new PerformanceManager.MetricIdArray();
         if (realTime && !IsCollecting(entity))
         {
            return result;
         }
         foreach (PerfMetric metric in AvailablePerfMetrics(entity, realTime))
         {
            PerformanceManager.MetricId id = new PerformanceManager.MetricId();
            id.CounterId = metric.Counter.Key;
            id.Instance = metric.Instance;
            result.Append(id);
         }
         return result;
      }

      public PerformanceManager.EntityMetricBaseArray QueryPerf(PerformanceManager perfManager, PerformanceManager.QuerySpecArray specs)
      {
         if (specs == null || specs.Count == 0)
         {
            throw new Vmomi.Fault.InvalidArgument("No query was given.");
         }
         PerformanceManager.EntityMetricBaseArray result = new PerformanceManager.EntityMetricBaseArray();
         foreach (PerformanceManager.QuerySpec spec in specs)
         {
            result.Append(QueryEntityPerf(perfManager, spec, spec.Entity, spec.MetricId));
         }
         return result;
      }

      /// <summary>
      /// The samples of the spec's entity and, for the same counters, of its children: the
      /// machines of a host or resource pool, the hosts of a cluster.
      /// </summary>
      public PerformanceManager.CompositeEntityMetric QueryPerfComposite(PerformanceManager perfManager, PerformanceManager.QuerySpec spec)
      {
         if (spec == null)
         {
            throw new Vmomi.Fault.InvalidArgument("No query was given.");
         }
         PerformanceManager.CompositeEntityMetric composite = new PerformanceManager.CompositeEntityMetric();
         composite.Entity = QueryEntityPerf(perfManager, spec, spec.Entity, spec.MetricId);
         composite.ChildEntity = new PerformanceManager.EntityMetricBaseArray();
         foreach (ManagedEntity child in PerfChildren(spec.Entity))
         {
            // A child has only the counters of the entity's own (instance-less) metrics.
            PerformanceManager.MetricIdArray childMetrics = new PerformanceManager.MetricIdArray();
            foreach (PerformanceManager.MetricId id in spec.MetricId ?? new PerformanceManager.MetricIdArray())
            {
               PerformanceManager.MetricId childId = new PerformanceManager.MetricId();
               childId.CounterId = id.CounterId;
               childId.Instance = "";
               childMetrics.Append(childId);
            }
            composite.ChildEntity.Append(QueryEntityPerf(perfManager, spec, child, childMetrics));
         }
         return composite;
      }

      #endregion

      #region Providers and metrics

      /// <summary>One counter of an entity, for the entity itself (instance "") or one of its parts.</summary>
      private class PerfMetric
      {
         public PerformanceManager.CounterInfo Counter;
         public string Instance;
      }

      private void CheckPerfEntity(ManagedObject entity)
      {
         if (entity == null || Find(entity.TypeName, entity.Id) == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The entity is not known to the server.");
         }
      }

      private static bool HasRealTimeStats(ManagedObject entity)
      {
         return entity is HostSystem || entity is VirtualMachine;
      }

      private static bool HasSummarizedStats(ManagedObject entity)
      {
         return entity is HostSystem || entity is VirtualMachine || entity is ClusterComputeResource || entity is ResourcePool;
      }

      /// <summary>A machine collects while it runs, a host while it is connected; the others always.</summary>
      private static bool IsCollecting(ManagedObject entity)
      {
         VirtualMachine vm = entity as VirtualMachine;
         if (vm != null)
         {
            return vm.GetRuntime() != null && vm.GetRuntime().PowerState == VirtualMachine.PowerState.poweredOn;
         }
         HostSystem host = entity as HostSystem;
         if (host != null)
         {
            return host.GetRuntime() != null && host.GetRuntime().ConnectionState == HostSystem.ConnectionState.connected;
         }
         return true;
      }

      private PerformanceManager.CounterInfo PerfCounter(string group, string name)
      {
         foreach (PerformanceManager.CounterInfo info in Content.PerfManager.GetPerfCounter())
         {
            if (info.GroupInfo.Key == group && info.NameInfo.Key == name)
            {
               return info;
            }
         }
         return null;
      }

      /// <summary>
      /// The entity's metrics. Real-time ones include the parts: the processors of a host or
      /// machine, the disks and network adapters of a host.
      /// </summary>
      private List<PerfMetric> AvailablePerfMetrics(ManagedObject entity, bool realTime)
      {
         List<PerfMetric> metrics = new List<PerfMetric>();
         if (realTime ? !HasRealTimeStats(entity) : !HasSummarizedStats(entity))
         {
            return metrics;
         }
         string[] counters;
         if (entity is ResourcePool)
         {
            counters = new[] { "cpu.usagemhz", "mem.consumed" };
         }
         else if (entity is ClusterComputeResource)
         {
            counters = new[] { "cpu.usage", "cpu.usagemhz", "mem.usage", "mem.consumed" };
         }
         else
         {
            counters = new[] { "cpu.usage", "cpu.usagemhz", "mem.usage", "mem.consumed", "disk.usage", "net.usage" };
         }
         foreach (string c in counters)
         {
            string[] parts = c.Split('.');
            PerformanceManager.CounterInfo info = PerfCounter(parts[0], parts[1]);
            if (info == null)
            {
               continue;
            }
            metrics.Add(new PerfMetric { Counter = info, Instance = "" });
            if (realTime)
            {
               foreach (string instance in PerfInstances(entity, c))
               {
                  metrics.Add(new PerfMetric { Counter = info, Instance = instance });
               }
            }
         }
         return metrics;
      }

      private IEnumerable<string> PerfInstances(ManagedObject entity, string counter)
      {
         HostSystem host = entity as HostSystem;
         VirtualMachine vm = entity as VirtualMachine;
         if (counter == "cpu.usagemhz")
         {
            int cpus = host != null ? HostCores(host) : vm != null ? VmCpus(vm) : 0;
            for (int i = 0; i < cpus; i++)
            {
               yield return i.ToString(CultureInfo.InvariantCulture);
            }
         }
         else if (counter == "disk.usage" && host != null)
         {
            foreach (Datastore ds in host.GetDatastore())
            {
               string disk = (string)Data(ds).Attribute("disk");
               if (disk != null)
               {
                  yield return disk;
               }
            }
         }
         else if (counter == "net.usage" && host != null)
         {
            Vmomi.Host.Summary summary = host.GetSummary();
            int nics = summary != null && summary.Hardware != null && summary.Hardware.NumNics > 0
               ? summary.Hardware.NumNics : IntAttr(Data(host), "nics") ?? 0;
            for (int i = 0; i < nics; i++)
            {
               yield return "vmnic" + i.ToString(CultureInfo.InvariantCulture);
            }
         }
      }

      private IEnumerable<ManagedEntity> PerfChildren(ManagedObject entity)
      {
         if (entity is HostSystem)
         {
            return ((HostSystem)entity).GetVm().Cast<ManagedEntity>();
         }
         if (entity is ClusterComputeResource)
         {
            return ((ClusterComputeResource)entity).GetHost().Cast<ManagedEntity>();
         }
         if (entity is ResourcePool)
         {
            return PoolVms((ResourcePool)entity).Cast<ManagedEntity>();
         }
         return new ManagedEntity[0];
      }

      #endregion

      #region Samples

      private static HistoricalInterval FindPerfInterval(PerformanceManager perfManager, int samplingPeriod)
      {
         foreach (HistoricalInterval interval in perfManager.GetHistoricalInterval())
         {
            if (interval.Enabled && interval.SamplingPeriod == samplingPeriod)
            {
               return interval;
            }
         }
         return null;
      }

      /// <summary>
      /// The samples of one entity for the spec's time range and interval. Without an interval the
      /// server takes the shortest enabled historical interval that still keeps the start of the
      /// range. The start is exclusive and the end inclusive; samples fall on whole multiples of the
      /// sampling period.
      /// </summary>
      private PerformanceManager.EntityMetricBase QueryEntityPerf(PerformanceManager perfManager,
         PerformanceManager.QuerySpec spec, ManagedObject entity, PerformanceManager.MetricIdArray metricIds)
      {
         CheckPerfEntity(entity);
         DateTime now = DateTime.UtcNow;
         DateTime end = spec.EndTime == null ? now : spec.EndTime.Value.ToUniversalTime();
         if (end > now)
         {
            end = now;
         }

         int period;
         int length;
         int requested = spec.IntervalId == null ? 0 : spec.IntervalId.Value;
         if (requested == PerfRefreshRate)
         {
            if (!HasRealTimeStats(entity))
            {
               throw new Vmomi.Fault.InvalidArgument("The entity has no real-time statistics.");
            }
            period = PerfRefreshRate;
            length = PerfRealTimeLength;
         }
         else
         {
            HistoricalInterval interval = null;
            if (requested != 0)
            {
               interval = FindPerfInterval(perfManager, requested);
               if (interval == null)
               {
                  throw new Vmomi.Fault.InvalidArgument(string.Format("There is no interval of {0} seconds.", requested));
               }
            }
            else
            {
               double span = spec.StartTime == null ? 0 : (now - spec.StartTime.Value.ToUniversalTime()).TotalSeconds;
               foreach (HistoricalInterval h in perfManager.GetHistoricalInterval().Where(i => i.Enabled).OrderBy(i => i.SamplingPeriod))
               {
                  // A start up to one sample older than the interval keeps still counts as kept.
                  interval = h;
                  if (h.Length + h.SamplingPeriod >= span)
                  {
                     break;
                  }
               }
               if (interval == null)
               {
                  throw new Vmomi.Fault.InvalidArgument("The server keeps no statistics.");
               }
            }
            period = interval.SamplingPeriod;
            length = interval.Length;
         }

         DateTime kept = now.AddSeconds(-length);
         DateTime start = spec.StartTime == null ? kept : spec.StartTime.Value.ToUniversalTime();
         if (start < kept)
         {
            start = kept;
         }

         // The sample times.
         List<long> times = new List<long>();
         bool realTime = period == PerfRefreshRate;
         if (!realTime || IsCollecting(entity))
         {
            long first = ((long)(start - sPerfEpoch).TotalSeconds / period + 1) * period;
            long last = (long)(end - sPerfEpoch).TotalSeconds / period * period;
            for (long t = first; t <= last; t += period)
            {
               times.Add(t);
            }
         }
         if (spec.MaxSample != null && spec.MaxSample.Value > 0 && times.Count > spec.MaxSample.Value)
         {
            times.RemoveRange(0, times.Count - spec.MaxSample.Value);
         }

         // The metrics asked for that the entity has at this interval; all of them when none are
         // named. Without samples there are no series.
         List<PerfMetric> available = AvailablePerfMetrics(entity, realTime);
         List<PerfMetric> metrics = new List<PerfMetric>();
         if (times.Count > 0 && metricIds == null)
         {
            metrics.AddRange(available);
         }
         else if (times.Count > 0)
         {
            foreach (PerformanceManager.MetricId id in metricIds)
            {
               PerfMetric m = available.FirstOrDefault(a => a.Counter.Key == id.CounterId && a.Instance == (id.Instance ?? ""));
               if (m != null && !metrics.Contains(m))
               {
                  metrics.Add(m);
               }
            }
         }

         bool csv = spec.Format == TypeOps.ServerGivenEnumName(PerformanceManager.Format.csv);
         if (csv)
         {
            PerformanceManager.EntityMetricCSV result = new PerformanceManager.EntityMetricCSV();
            result.Entity = entity;
            result.SampleInfoCSV = string.Join(",", times.Select(t =>
               period.ToString(CultureInfo.InvariantCulture) + "," +
               XmlConvert.ToString(sPerfEpoch.AddSeconds(t), XmlDateTimeSerializationMode.Utc)).ToArray());
            result.Value = new PerformanceManager.MetricSeriesCSVArray();
            foreach (PerfMetric m in metrics)
            {
               PerformanceManager.MetricSeriesCSV series = new PerformanceManager.MetricSeriesCSV();
               series.Id = PerfMetricId(m);
               series.Value = string.Join(",", times.Select(t =>
                  PerfSample(entity, m, t).ToString(CultureInfo.InvariantCulture)).ToArray());
               result.Value.Append(series);
            }
            return result;
         }
         else
         {
            PerformanceManager.EntityMetric result = new PerformanceManager.EntityMetric();
            result.Entity = entity;
            result.SampleInfo = new PerformanceManager.SampleInfoArray();
            foreach (long t in times)
            {
               PerformanceManager.SampleInfo info = new PerformanceManager.SampleInfo();
               info.Interval = period;
               info.Timestamp = sPerfEpoch.AddSeconds(t).ToLocalTime();
               result.SampleInfo.Append(info);
            }
            result.Value = new PerformanceManager.MetricSeriesArray();
            foreach (PerfMetric m in metrics)
            {
               PerformanceManager.IntSeries series = new PerformanceManager.IntSeries();
               series.Id = PerfMetricId(m);
               series.Value = new LongArray(times.Select(t => PerfSample(entity, m, t)));
               result.Value.Append(series);
            }
            return result;
         }
      }

      private static PerformanceManager.MetricId PerfMetricId(PerfMetric m)
      {
         PerformanceManager.MetricId id = new PerformanceManager.MetricId();
         id.CounterId = m.Counter.Key;
         id.Instance = m.Instance;
         return id;
      }

      /// <summary>
      /// A number near 1 (0.65 to 1.35) that moves with the time of day, the hour and five minutes;
      /// each entity and part has its own phase.
      /// </summary>
      private static double PerfWave(ManagedObject entity, string part, long t)
      {
         uint seed = 2166136261;
         foreach (char c in entity.Id + "/" + part)
         {
            seed = unchecked((seed ^ c) * 16777619);
         }
         double phase = (seed % 10007) / 10007.0 * 2 * Math.PI;
         return 1
            + 0.20 * Math.Sin(2 * Math.PI * t / 3600.0 + phase)
            + 0.10 * Math.Sin(2 * Math.PI * t / 86400.0 + 1.7 * phase)
            + 0.05 * Math.Sin(2 * Math.PI * t / 300.0 + 3.1 * phase);
      }

      /// <summary>The value of a counter at a time: percents in hundredths, MHz, KB and KB per second.</summary>
      private long PerfSample(ManagedObject entity, PerfMetric metric, long t)
      {
         string counter = metric.Counter.GroupInfo.Key + "." + metric.Counter.NameInfo.Key;
         double value;
         if (metric.Instance != "")
         {
            // One processor, disk or adapter: a share of the whole that moves on its own; the
            // shares add up to the whole.
            double total = 0;
            foreach (string part in PerfInstances(entity, counter))
            {
               total += PerfWave(entity, part, t);
            }
            value = total > 0 ? PerfUsage(entity, counter, t) * PerfWave(entity, metric.Instance, t) / total : 0;
         }
         else
         {
            value = PerfUsage(entity, counter, t);
         }
         return (long)Math.Round(Math.Max(value, 0));
      }

      /// <summary>The entity's own value of a counter at a time.</summary>
      private double PerfUsage(ManagedObject entity, string counter, long t)
      {
         double cpuMhz, cpuCapacity, memKB, memCapacityKB, activeKB;
         PerfState(entity, t, out cpuMhz, out cpuCapacity, out memKB, out memCapacityKB, out activeKB);
         switch (counter)
         {
            case "cpu.usagemhz":
               return cpuMhz;
            case "cpu.usage":
               return cpuCapacity > 0 ? cpuMhz * 10000 / cpuCapacity : 0;
            case "mem.consumed":
               return memKB;
            case "mem.usage":
               return memCapacityKB > 0 ? activeKB * 10000 / memCapacityKB : 0;
            case "disk.usage":
               // Disk and network traffic follow the processor load.
               return cpuMhz / 4 * PerfWave(entity, "disk", t);
            case "net.usage":
               return cpuMhz / 8 * PerfWave(entity, "net", t);
            default:
               return 0;
         }
      }

      /// <summary>
      /// The usage of an entity at a time: a running machine's or a connected host's quick stats
      /// moved by the wave, within its size; a cluster adds up its hosts and a pool its machines.
      /// </summary>
      private void PerfState(ManagedObject entity, long t, out double cpuMhz, out double cpuCapacity,
                             out double memKB, out double memCapacityKB, out double activeKB)
      {
         cpuMhz = cpuCapacity = memKB = memCapacityKB = activeKB = 0;
         VirtualMachine vm = entity as VirtualMachine;
         HostSystem host = entity as HostSystem;
         if (vm != null)
         {
            Vmomi.Vm.Summary summary = vm.GetSummary();
            HostSystem vmHost = vm.GetRuntime() == null ? null : vm.GetRuntime().Host;
            int hostMhz = vmHost != null && vmHost.GetSummary() != null && vmHost.GetSummary().Hardware != null
               ? vmHost.GetSummary().Hardware.CpuMhz : 1000;
            cpuCapacity = VmCpus(vm) * hostMhz;
            memCapacityKB = (summary != null && summary.Config != null ? summary.Config.MemorySizeMB ?? 0 : 0) * 1024.0;
            if (IsCollecting(vm) && summary != null && summary.QuickStats_ != null)
            {
               cpuMhz = Math.Min(cpuCapacity, (summary.QuickStats_.OverallCpuUsage ?? 0) * PerfWave(vm, "cpu", t));
               memKB = Math.Min(memCapacityKB, (summary.QuickStats_.HostMemoryUsage ?? 0) * 1024.0
                  * (1 + (PerfWave(vm, "mem", t) - 1) / 4));
               int guest = summary.QuickStats_.GuestMemoryUsage ?? 0;
               activeKB = Math.Min(memCapacityKB, (guest > 0 ? guest * 1024.0 : memKB / 2) * PerfWave(vm, "active", t));
            }
         }
         else if (host != null)
         {
            Vmomi.Host.Summary summary = host.GetSummary();
            if (summary != null && summary.Hardware != null)
            {
               cpuCapacity = (double)summary.Hardware.CpuMhz * HostCores(host);
               memCapacityKB = summary.Hardware.MemorySize / 1024.0;
            }
            if (IsCollecting(host) && summary != null && summary.QuickStats_ != null)
            {
               cpuMhz = Math.Min(cpuCapacity, (summary.QuickStats_.OverallCpuUsage ?? 0) * PerfWave(host, "cpu", t));
               memKB = Math.Min(memCapacityKB, (summary.QuickStats_.OverallMemoryUsage ?? 0) * 1024.0
                  * (1 + (PerfWave(host, "mem", t) - 1) / 4));
               activeKB = memKB / 2 * PerfWave(host, "active", t);
            }
         }
         else
         {
            foreach (ManagedEntity child in PerfChildren(entity))
            {
               double c, cc, m, mc, a;
               PerfState(child, t, out c, out cc, out m, out mc, out a);
               cpuMhz += c;
               cpuCapacity += cc;
               memKB += m;
               memCapacityKB += mc;
               activeKB += a;
            }
         }
      }

      private static int HostCores(HostSystem host)
      {
         Vmomi.Host.Summary summary = host.GetSummary();
         return summary != null && summary.Hardware != null ? summary.Hardware.NumCpuCores : 0;
      }

      private static int VmCpus(VirtualMachine vm)
      {
         Vmomi.Vm.Summary summary = vm.GetSummary();
         return summary != null && summary.Config != null ? summary.Config.NumCpu ?? 0 : 0;
      }

      #endregion
   }
}
