/*
 * Exercises the performance tab, chart and map code against one VcService shared by the whole
 * process. Service makes or adopts that connection and registers it with Globals.Vmomi. Counters
 * loads an entity's counters, Metric picks a metric by group, name and instance, and Query runs
 * RetrieveData and turns its raw return value into an EntityMetricArray through Util.ProcessData.
 * Tests then read series with Util.GetSeries, merge or aggregate them, draw them on a MetricChart,
 * or build entity sets with ObjectSetEnumerator and check which graph nodes the map views join.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using VirtualInfrastructure;
using Vmomi;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Maps;
using VpxClient.Performance;
using Xunit;
using static Vmomi.PerformanceManager;

namespace VpxClient.Tests
{
   // The performance charts and the maps against the server stand-in. Without a synchronization
   // context the stand-in calls back at once, so the asynchronous queries complete inside the
   // calls. Tests that make controls run one after the other (see NavViewTests).
   [Collection("Controls")]
   public class PerformanceTests
   {
      #region Set-up

      /// <summary>
      /// Static, so every test reuses one login. Globals is never reset in this class.
      /// </summary>
      private static VcService sService;

      /// <summary>One connection for the process, handed to Globals as the client's login does.</summary>
      private static VcService Service()
      {
         // Cleared on every call, not only the first, so that the calls below run their callbacks
         // inline whichever test calls first.
         SynchronizationContext.SetSynchronizationContext(null);
         // When Globals already holds a service, that one is adopted rather than logging in a
         // second time.
         if (sService == null && Globals.Vmomi.Service != null)
         {
            // Another test logged the client in already.
            sService = Globals.Vmomi.Service;
         }
         else if (sService == null)
         {
            VcService service = new VcService("localhost");
            service.Login(new LoginSpec("admin", "secret"));
            Globals.Vmomi.Initialize(service, delegate { });
            sService = service;
         }
         return sService;
      }

      /// <summary>
      /// Matches any kind of entity. For a name that a standalone host shares with its compute
      /// resource, the first one in tree order is returned.
      /// </summary>
      private static ManagedEntity Find(string name)
      {
         return Find<ManagedEntity>(name);
      }

      /// <summary>The inventory's entity of the type with the name (a standalone host and its compute resource share one).</summary>
      private static T Find<T>(string name) where T : ManagedEntity
      {
         return Find<T>(Service().Inventory.Root, name);
      }

      /// <summary>
      /// Searches depth-first by the entity's GetName, not by the tree node's Name.
      /// </summary>
      private static T Find<T>(InventoryTreeNode node, string name) where T : ManagedEntity
      {
         if (node.ManagedObject is T && node.ManagedObject.GetName() == name)
         {
            return (T)node.ManagedObject;
         }
         foreach (InventoryTreeNode child in node.childNodes)
         {
            T found = Find<T>(child, name);
            if (found != null)
            {
               return found;
            }
         }
         return null;
      }

      private static PerfCounterData Counters(ManagedEntity entity)
      {
         // RetrieveCounters runs before the data is returned; Metric, CounterGroups and the
         // queries read what it loads.
         PerfCounterData data = new PerfCounterData(Globals.Vmomi.ServiceContent.PerfManager, entity);
         data.RetrieveCounters();
         return data;
      }

      /// <summary>Queries the metrics over the range through the view's own calls.</summary>
      private static EntityMetricArray Query(PerfCounterData data, MetricIdArray metrics, PerformanceView.RangeItem range)
      {
         // With no synchronization context the callback runs inside RetrieveData. A null result
         // after the call means it never ran.
         MethodInvocation result = null;
         data.RetrieveData(metrics, range, delegate(MethodInvocation m) { result = m; });
         Assert.NotNull(result);
         Assert.Null(result.Error);
         // ProcessData shapes the raw return value into an EntityMetricArray for these metrics; an
         // empty ArrayList is passed as the last argument.
         return Util.ProcessData(result.ReturnValue, metrics, new ArrayList());
      }

      /// <summary>
      /// An empty instance picks the entity's aggregate metric in the vSphere API. The method
      /// returns null when the entity has no such metric.
      /// </summary>
      private static MetricId Metric(PerfCounterData data, string group, string name, string instance)
      {
         foreach (MetricId id in data.Metrics)
         {
            CounterInfo info = data.GetCounterInfo(id.CounterId);
            if (info.GroupInfo.Key == group && info.NameInfo.Key == name && id.Instance == instance)
            {
               return id;
            }
         }
         return null;
      }

      #endregion

      #region Performance tab

      [Fact]
      public void VmChartGetsTheStandInSamplesOfTheLastHour()
      {
         VirtualMachine web01 = (VirtualMachine)Find("web01");
         PerfCounterData data = Counters(web01);

         Assert.True(data.MetricsPresent);
         Assert.True(data.ProviderSummary.CurrentSupported);
         // Real-time samples come every 20 seconds.
         Assert.Equal(20, data.ProviderSummary.RefreshRate);
         Assert.NotNull(data.CounterGroups["cpu"]);
         Assert.Equal("CPU", data.CounterGroups["cpu"].GroupInfo.Label);

         MetricId usage = Metric(data, "cpu", "usage", "");
         MetricId mhz = Metric(data, "cpu", "usagemhz", "");
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(usage);
         metrics.Append(mhz);
         // RangeTypes.Current asks for the real-time range of one hour.
         EntityMetricArray samples = Query(data, metrics, new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current));

         EntityMetric metric = samples[0];
         Assert.Same(web01, metric.Entity);
         // One hour of real-time samples, 20 seconds apart.
         Assert.InRange(metric.SampleInfo.Count, 179, 180);
         Assert.Equal(20, metric.SampleInfo[0].Interval);
         Assert.Equal(TimeSpan.FromSeconds(20), metric.SampleInfo[1].Timestamp - metric.SampleInfo[0].Timestamp);

         // The MHz follow the machine's quick stats within its one 2400 MHz processor, and the
         // percent (in hundredths) is the MHz over that capacity.
         IntSeries percent = Util.GetSeries(usage, samples);
         IntSeries megahertz = Util.GetSeries(mhz, samples);
         // Value is read from OverallCpuUsage, and the assert below accepts 40 percent either side
         // of it. For example, 1,000 MHz of quick stats allows samples from 600 to 1,400.
         int quick = web01.GetSummary().QuickStats_.OverallCpuUsage.Value;
         // For example, 1,200 MHz is 1,200 × 10,000 / 2,400 = 5,000 hundredths, or 50 percent,
         // accepted from 4,997 to 5,003.
         for (int i = 0; i < megahertz.Value.Count; i++)
         {
            Assert.InRange(megahertz.Value[i], quick * 0.6, quick * 1.4);
            // (the MHz are rounded, so the percent is within a few hundredths of them)
            Assert.InRange(percent.Value[i], megahertz.Value[i] * 10000 / 2400 - 3, megahertz.Value[i] * 10000 / 2400 + 3);
         }
      }

      [Fact]
      public void SamplesMoveOverTimeButAreTheSameWhenAskedAgain()
      {
         HostSystem host = Find<HostSystem>("esx01.lab.local");
         PerfCounterData data = Counters(host);
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "mem", "consumed", ""));
         // Built from times and then marked Current, so the query asks for the real-time samples
         // of the last 30 minutes.
         PerformanceView.RangeItem range = new PerformanceView.RangeItem(DateTime.Now.AddMinutes(-30), DateTime.Now);
         range.RangeType = PerformanceView.RangeTypes.Current;

         IntSeries first = Util.GetSeries(metrics[0], Query(data, metrics, range));
         IntSeries second = Util.GetSeries(metrics[0], Query(data, metrics, range));

         // Both queries must return identical samples, so values follow their timestamps rather
         // than being drawn afresh. The HashSet check that follows makes sure the series is not
         // flat.
         Assert.Equal(first.Value.ToArray(), second.Value.ToArray());
         Assert.True(new HashSet<long>(first.Value).Count > 1);
      }

      [Fact]
      public void PartialQueryBringsOnlyTheNewerSamplesAndTheChartKeepsTheLastHour()
      {
         VirtualMachine db01 = (VirtualMachine)Find("db01");
         PerfCounterData data = Counters(db01);
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usagemhz", ""));
         // The real-time samples the server keeps (an hour) up to five minutes ago.
         PerformanceView.RangeItem range = new PerformanceView.RangeItem(DateTime.Now.AddMinutes(-60), DateTime.Now.AddMinutes(-5));
         range.RangeType = PerformanceView.RangeTypes.Current;
         EntityMetricArray old = Query(data, metrics, range);
         // held is the old sample count and last its newest timestamp; the partial query starts
         // from last.
         int held = old[0].SampleInfo.Count;
         DateTime last = old[0].SampleInfo[held - 1].Timestamp;

         PerformanceView.RangeItem partial = new PerformanceView.RangeItem(last, DateTime.Now);
         partial.RangeType = PerformanceView.RangeTypes.Current;
         EntityMetricArray fresh = Query(data, metrics, partial);
         // Five minutes at 20 seconds is 15 samples; 14 to 16 is accepted.
         Assert.InRange(fresh[0].SampleInfo.Count, 14, 16);
         foreach (SampleInfo info in fresh[0].SampleInfo)
         {
            // Strictly later: the sample at last itself must not come back, or the merge would
            // hold it twice.
            Assert.True(info.Timestamp > last);
         }
         DateTime newest = fresh[0].SampleInfo[fresh[0].SampleInfo.Count - 1].Timestamp;

         // Merged, the chart slides to the newest sample and, below an hour (3600 / 20 samples),
         // grows by one sample.
         EntityMetricArray merged = Util.MergeData(old, fresh, metrics);
         SampleInfoArray samples = merged[0].SampleInfo;
         Assert.Equal(Math.Min(held + 1, 180), samples.Count);
         Assert.Equal(samples.Count, Util.GetSeries(metrics[0], merged).Value.Count);
         Assert.Equal(newest, samples[samples.Count - 1].Timestamp);
         // The first sample must lie exactly count − 1 steps of 20 seconds before the newest, so
         // the merged series has no gap or duplicate. For example, 166 samples span 3,300 seconds.
         Assert.Equal(newest.AddSeconds(-20 * (samples.Count - 1)), samples[0].Timestamp);
      }

      [Fact]
      public void PoweredOffVmHasNoRealTimeSamples()
      {
         PerfCounterData data = Counters(Find("web02"));
         // Its summarized metrics are there, its real-time ones are not.
         Assert.True(data.MetricsPresent);
         // MetricsPresent being true while RealTimeMetrics is empty shows that the two lists are
         // kept apart.
         Assert.Equal(0, data.RealTimeMetrics.Count);
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usage", ""));
         // Still queried: the call must succeed and return an entry whose samples and values are
         // both empty.
         EntityMetricArray samples = Query(data, metrics, new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current));
         Assert.Equal(0, samples[0].SampleInfo.Count);
         Assert.Equal(0, samples[0].Value.Count);
      }

      [Fact]
      public void ClusterHasSummarizedSamplesOfTheChosenInterval()
      {
         ManagedEntity cluster = Find("Production Cluster");
         PerfCounterData data = Counters(cluster);
         // The cluster supports summarized statistics but not real-time ones.
         Assert.False(data.ProviderSummary.CurrentSupported);
         Assert.True(data.ProviderSummary.SummarySupported);

         // Keeps the interval with the shortest sampling period among those the performance
         // manager lists.
         HistoricalInterval day = null;
         foreach (HistoricalInterval h in Globals.Vmomi.ServiceContent.PerfManager.GetHistoricalInterval())
         {
            if (day == null || h.SamplingPeriod < day.SamplingPeriod)
            {
               day = h;
            }
         }
         PerformanceView.RangeItem range = new PerformanceView.RangeItem(day);
         // A range built from an interval spans its Length in seconds, allowing one second either
         // way for the clock.
         Assert.Equal(TimeSpan.FromSeconds(day.Length), range.TimeRange);
         Assert.InRange((range.End - range.Start).TotalSeconds, day.Length - 1, day.Length + 1);

         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usagemhz", ""));
         EntityMetricArray samples = Query(data, metrics, range);
         Assert.Equal(day.SamplingPeriod, samples[0].SampleInfo[0].Interval);
         // Length / SamplingPeriod samples, or one fewer. For example, 86,400 seconds of
         // 300-second samples gives 288, so 287 or 288 is accepted.
         Assert.InRange(samples[0].SampleInfo.Count, day.Length / day.SamplingPeriod - 1, day.Length / day.SamplingPeriod);

         // The cluster's MHz are those of its hosts together.
         IntSeries clusterMhz = Util.GetSeries(metrics[0], samples);
         long hosts = 0;
         foreach (HostSystem host in ((ClusterComputeResource)cluster).GetHost())
         {
            PerfCounterData hostData = Counters(host);
            MetricIdArray hostMetrics = new MetricIdArray();
            hostMetrics.Append(Metric(hostData, "cpu", "usagemhz", ""));
            hosts += Util.GetSeries(hostMetrics[0], Query(hostData, hostMetrics, range)).Value[0];
         }
         // Only the first sample is compared: the sum of each host's first sample must match the
         // cluster's first, within 2 MHz either way.
         Assert.InRange(clusterMhz.Value[0], hosts - 2, hosts + 2);
      }

      [Fact]
      public void ChartDrawsTheSamples()
      {
         PerfCounterData data = Counters(Find("web01"));
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usage", ""));
         PerformanceView.RangeItem range = new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current);
         EntityMetricArray samples = Query(data, metrics, range);
         using (MetricChart chart = new MetricChart())
         {
            chart.Size = new Size(600, 300);
            chart.Init(data);
            chart.FeedData(samples, range, samples[0].SampleInfo.Count, false, new ArrayList());
            Color line = chart.GetLineColor(metrics[0]);
            // The line colour must differ from white; otherwise counting its pixels below would
            // count the background.
            Assert.NotEqual(Color.White, line);

            using (Bitmap bitmap = new Bitmap(600, 300))
            {
               chart.DrawToBitmap(bitmap, new Rectangle(0, 0, 600, 300));
               int linePixels = 0;
               for (int x = 0; x < bitmap.Width; x++)
               {
                  for (int y = 0; y < bitmap.Height; y++)
                  {
                     Color c = bitmap.GetPixel(x, y);
                     // A pixel counts as part of the line if each channel is within 8 of the line
                     // colour, which also admits shaded edges.
                     if (Math.Abs(c.R - line.R) < 9 && Math.Abs(c.G - line.G) < 9 && Math.Abs(c.B - line.B) < 9)
                     {
                        linePixels++;
                     }
                  }
               }
               // More than 50 line-coloured pixels must appear in the 600 by 300 drawing.
               Assert.True(linePixels > 50);
            }
         }
      }

      [Fact]
      public void SavedChartImageHoldsTheChart()
      {
         PerfCounterData data = Counters(Find("web01"));
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usage", ""));
         PerformanceView.RangeItem range = new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current);
         EntityMetricArray samples = Query(data, metrics, range);
         using (MetricChart chart = new MetricChart())
         {
            chart.Size = new Size(600, 300);
            chart.Init(data);
            chart.FeedData(samples, range, samples[0].SampleInfo.Count, false, new ArrayList());

            // As Save Chart does: the page-sized bitmap, written as an image file.
            System.IO.MemoryStream file = new System.IO.MemoryStream();
            // PaintOnBitmap draws the chart onto an 850 by 1,100 page with a title, a legend and
            // four empty strings. Saving it as PNG and reloading it checks the written image, not
            // only the in-memory bitmap.
            using (Bitmap painted = chart.PaintOnBitmap("CPU", "Legend", new[] { "", "", "", "" }, new Size(850, 1100)))
            {
               painted.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
            file.Position = 0;
            using (Bitmap saved = new Bitmap(file))
            {
               // The line is the only colour in the chart's half; grid, axes and text are grey.
               int linePixels = 0;
               // Scans every second column of the top half. A pixel whose red and blue differ by
               // more than 8 is coloured, since greys have equal channels.
               for (int x = 0; x < saved.Width; x += 2)
               {
                  for (int y = 0; y < saved.Height / 2; y++)
                  {
                     Color c = saved.GetPixel(x, y);
                     if (Math.Abs(c.R - c.B) > 8)
                     {
                        linePixels++;
                     }
                  }
               }
               Assert.True(linePixels > 200);
            }
         }
      }

      /// <summary>
      /// The lowest row drawn across most of the width (the chart's bottom edge) and the top and
      /// bottom rows of the line's colour, above the row limit.
      /// </summary>
      private static int[] BottomAndLineRows(Bitmap bitmap, Color line, int rows)
      {
         // top starts at rows and bottom at 0, so when no line pixel is found the result keeps top
         // = rows and bottom = 0. bottomEdge stays 0 if no row is more than half drawn.
         int bottomEdge = 0, top = rows, bottom = 0;
         for (int y = 0; y < rows; y++)
         {
            int drawn = 0;
            for (int x = 0; x < bitmap.Width; x++)
            {
               Color c = bitmap.GetPixel(x, y);
               // Line pixels are kept out of the drawn count, so the line alone cannot make a row
               // look like the chart's edge.
               if (Math.Abs(c.R - line.R) < 9 && Math.Abs(c.G - line.G) < 9 && Math.Abs(c.B - line.B) < 9)
               {
                  top = Math.Min(top, y);
                  bottom = Math.Max(bottom, y);
               }
               else if (c.R < 240)
               {
                  // A red channel below 240 counts as drawn; nearer white counts as background.
                  drawn++;
               }
            }
            // As y grows, the last qualifying row wins, so bottomEdge is the lowest such row above
            // the limit. For example, on an 810-pixel-wide bitmap a row needs more than 405 drawn
            // pixels.
            if (drawn > bitmap.Width / 2)
            {
               bottomEdge = y;
            }
         }
         return new[] { bottomEdge, top, bottom };
      }

      [Fact]
      public void SavedChartLinesStandAsHighAboveTheChartBottomAsOnScreen()
      {
         PerfCounterData data = Counters(Find<HostSystem>("esx01.lab.local"));
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usage", ""));
         PerformanceView.RangeItem range = new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current);
         EntityMetricArray samples = Query(data, metrics, range);
         using (MetricChart chart = new MetricChart())
         {
            // On screen at the size the export draws the chart (the page width less 40, half its height).
            chart.Size = new Size(810, 550);
            chart.Init(data);
            chart.FeedData(samples, range, samples[0].SampleInfo.Count, false, new ArrayList());
            Color line = chart.GetLineColor(metrics[0]);
            // Renders the on-screen chart afresh on every call, so it can be measured before and
            // after the export.
            Func<int[]> screen = delegate
            {
               using (Bitmap bitmap = new Bitmap(810, 550))
               {
                  chart.DrawToBitmap(bitmap, new Rectangle(0, 0, 810, 550));
                  return BottomAndLineRows(bitmap, line, 550);
               }
            };
            int[] before = screen();
            int[] saved;
            using (Bitmap painted = chart.PaintOnBitmap("CPU", "Legend", new[] { "", "", "", "" }, new Size(850, 1100)))
            {
               // Searches 590 rows of the page, 40 more than the 550 used on screen.
               saved = BottomAndLineRows(painted, line, 590);
            }

            // Below the title, the chart's bottom edge and the line are moved down together, and
            // the chart on screen stays as it was.
            Assert.True(saved[0] > before[0]);
            // The distances from the bottom edge to the line's top and bottom rows must be equal
            // in pixels, so the export moves the chart without scaling it. For example, edge 500
            // and top 300 on screen need edge 540 and top 340 once saved.
            Assert.Equal(before[0] - before[1], saved[0] - saved[1]);
            Assert.Equal(before[0] - before[2], saved[0] - saved[2]);
            // A third render equal to the first shows that PaintOnBitmap left the on-screen
            // chart's layout unchanged.
            Assert.Equal(before, screen());
         }
      }

      [Fact]
      public void ExcelExportWritesPercentAsTheChartShowsIt()
      {
         PerfCounterData data = Counters(Find("web01"));
         MetricIdArray metrics = new MetricIdArray();
         metrics.Append(Metric(data, "cpu", "usage", ""));
         EntityMetricArray samples = Query(data, metrics, new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current));
         string file = System.IO.Path.GetTempFileName();
         try
         {
            // The file is read as text, and the regex takes the content of the first cell marked
            // ss:Type="Number".
            Util.CreateExcel(PerformanceView.PerfChartTypes.Line, new Size(552, 380), samples, data, file);
            string first = System.Text.RegularExpressions.Regex.Match(System.IO.File.ReadAllText(file),
               "ss:Type=\"Number\">([^<]*)<").Groups[1].Value;
            // The legend's figure: hundredths of a percent shown in percent.
            Assert.Equal(Util.GetSeries(metrics[0], samples).Value[0] / 100.0,
                         double.Parse(first, System.Globalization.CultureInfo.InvariantCulture));
         }
         finally
         {
            // Deleted in finally, so the temporary file goes even when an assert fails.
            System.IO.File.Delete(file);
         }
      }

      #endregion

      #region Counter and chart rules

      [Fact]
      public void CountersAreGroupedByGroupKeyWithTheirUnits()
      {
         PerfCounterData data = Counters(Find<HostSystem>("esx01.lab.local"));
         List<string> groups = new List<string>();
         foreach (PerfCounterGroup group in data.CounterGroups)
         {
            groups.Add(group.GroupInfo.Key);
            foreach (CounterInfo counter in group)
            {
               Assert.Equal(group.GroupInfo.Key, counter.GroupInfo.Key);
            }
         }
         groups.Sort();
         // Sorted, the host must have exactly these four group keys.
         Assert.Equal(new[] { "cpu", "disk", "mem", "net" }, groups.ToArray());
         // The usage counter's unit label is found through its group, indexed by the counter id.
         Assert.Equal("Percent", data.CounterGroups["cpu"][Metric(data, "cpu", "usage", "").CounterId].UnitInfo.Label);
         // A host's real-time metrics include its processors, disks and adapters.
         Assert.NotNull(Metric(data, "cpu", "usagemhz", "3"));
         Assert.NotNull(Metric(data, "net", "usage", "vmnic0"));
         Assert.NotNull(Metric(data, "disk", "usage", "vmhba1:0:0"));
      }

      [Fact]
      public void DefaultChartTakesTheDefaultCountersOfAtMostTwoUnits()
      {
         PerfCounterData data = Counters(Find("web01"));
         ArrayList groups = new ArrayList();
         // PopulateMetricGroups fills groups with MetricGroupItem entries; the CPU one is then
         // found by its description.
         Util.PopulateMetricGroups(groups, null, data);
         PerformanceView.MetricGroupItem cpu = null;
         foreach (PerformanceView.MetricGroupItem item in groups)
         {
            if (item.Description == "CPU")
            {
               cpu = item;
            }
         }
         Assert.NotNull(cpu);

         List<MetricId> line = new List<MetricId>();
         // The delegate collects the metrics that the default choice adds for a line chart.
         Util.PopulateMetricsDefault(delegate(MetricId m) { line.Add(m); }, cpu, data.Metrics, PerformanceView.PerfChartTypes.Line, null);
         // usage (percent) and usagemhz (MHz) are line defaults; the per-processor usagemhz too.
         Assert.Contains(line, m => data.GetCounterInfo(m.CounterId).NameInfo.Key == "usage");
         Assert.Contains(line, m => data.GetCounterInfo(m.CounterId).NameInfo.Key == "usagemhz");

         List<MetricId> stacked = new List<MetricId>();
         Util.PopulateMetricsDefault(delegate(MetricId m) { stacked.Add(m); }, cpu, data.Metrics, PerformanceView.PerfChartTypes.Stacked, null);
         // Only usagemhz is a stacked default.
         Assert.All(stacked, m => Assert.Equal("usagemhz", data.GetCounterInfo(m.CounterId).NameInfo.Key));

         DefaultCounters defaults = DefaultCounters.GetDefaultCounters();
         // Memory consumed must not be a default under these two flags.
         Assert.False(defaults.IsDefaultCounter(data.CounterGroups["mem"][Metric(data, "mem", "consumed", "").CounterId], true, false));
      }

      [Fact]
      public void MetricListsMergeWithoutDuplicatesAndSeriesStatisticsSkipGaps()
      {
         MetricId a = MetricId.NewInstance();
         a.CounterId = 1;
         a.Instance = "";
         MetricId b = MetricId.NewInstance();
         b.CounterId = 1;
         b.Instance = "";
         MetricId c = MetricId.NewInstance();
         c.CounterId = 2;
         c.Instance = "0";
         MetricIdArray first = new MetricIdArray();
         first.Append(a);
         first.Append(c);
         MetricIdArray second = new MetricIdArray();
         second.Append(b);
         // a and b are distinct objects with the same counter id and instance, so the merge keeps
         // one of them and returns two entries, not three.
         Assert.Equal(2, Util.MergeMetricIdArrays(first, second).Count);

         // Percent samples are hundredths; -1 marks a missing sample.
         IntSeries series = new IntSeries();
         series.Id = a;
         series.Value = new LongArray(new long[] { 2000, -1, 4000 });
         EntityMetric metric = new EntityMetric();
         metric.Value = new MetricSeriesArray();
         metric.Value.Append(series);
         EntityMetricArray data = new EntityMetricArray();
         data.Append(metric);
         string percent = VpxClient.Common.Localization.Resource.GetString("Performance.CounterUnit.Percent");
         // Average and latest skip the -1: (2,000 + 4,000) / 2 = 3,000 hundredths, shown as 30,
         // and the latest, 4,000, shows as 40.
         Assert.Equal("30", Util.GetSeriesAverage(a, data, percent, false));
         Assert.Equal("40", Util.GetSeriesLatest(a, data, percent, false));
         // A missing sample makes the minimum 0.
         Assert.Equal("0", Util.GetSeriesMin(a, data, "MHz", false));
         // Under the MHz unit there is no division, so the maximum shows as 4000.
         Assert.Equal("4000", Util.GetSeriesMax(a, data, "MHz", false));
      }

      [Fact]
      public void RangesAndTimeLabelsFollowTheIntervalLength()
      {
         PerformanceView.RangeItem realTime = new PerformanceView.RangeItem(PerformanceView.RangeTypes.Current);
         Assert.Equal(TimeSpan.FromHours(1), realTime.TimeRange);
         Assert.InRange((realTime.End - realTime.Start).TotalSeconds, 3599, 3601);

         // A fixed start keeps the labels independent of the day the test runs.
         DateTime start = new DateTime(2026, 12, 1, 8, 0, 0);
         Assert.Equal("min", Util.GetTimeUnits(start, start.AddMinutes(40)));
         Assert.Equal("hours", Util.GetTimeUnits(start, start.AddHours(5)));
         Assert.Equal("day, time", Util.GetTimeUnits(start, start.AddDays(3)));
         Assert.Equal("month day", Util.GetTimeUnits(start, start.AddDays(40)));
         Assert.Equal("month year", Util.GetTimeUnits(start, start.AddDays(400)));
      }

      #endregion

      #region Maps

      /// <summary>
      /// ShowVMsForClusteredHost is set before the entity is added. AddRemoveEntity adds the node
      /// with true and removes it with false.
      /// </summary>
      private static ObjectSetEnumerator Entities(string name)
      {
         ObjectSetEnumerator set = new ObjectSetEnumerator();
         set.Service = Service();
         set.ShowVMsForClusteredHost = true;
         set.AddRemoveEntity(Service().Inventory.GetNode(Find(name)), true);
         return set;
      }

      [Fact]
      public void DatacenterMapHoldsItsHostsMachinesDatastoresAndNetworks()
      {
         Dictionary<ManagedObject, MapEntityInfo> entities = Entities("Lab").MapEntities;
         Assert.True(entities.ContainsKey(Find<HostSystem>("esx01.lab.local")));
         Assert.True(entities.ContainsKey(Find("web01")));
         Assert.True(entities.ContainsKey(Find("storage1")));
         Assert.True(entities.ContainsKey(Find("VM Network")));
         // Templates never enter the map.
         Assert.False(entities.ContainsKey(Find("xp-template")));
         Assert.Equal("web01", entities[Find("web01")].Name);
         // Each entry lists its machine's datastores; web01's must include storage1.
         Assert.Contains((Datastore)Find("storage1"), entities[Find("web01")].Datastores);
      }

      [Fact]
      public void RemovingAMachineKeepsTheDatastoresOthersUse()
      {
         ObjectSetEnumerator set = Entities("Production Cluster");
         // AddRemoveEntity returns the entries it removed. web01 must be among them, while
         // storage1, still used by other machines, stays in the set.
         Dictionary<ManagedObject, MapEntityInfo> removed = set.AddRemoveEntity(Service().Inventory.GetNode(Find("web01")), false);
         Assert.True(removed.ContainsKey(Find("web01")));
         Assert.False(set.MapEntities.ContainsKey(Find("web01")));
         Assert.True(set.MapEntities.ContainsKey(Find("storage1")));
      }

      [Fact]
      public void HostResourceMapJoinsHostsToTheirDatastoresAndNetworks()
      {
         using (PhysicalMapView map = new PhysicalMapView())
         {
            map.VIService = Service();
            map.AddNodes(new Dictionary<ManagedObject, MapEntityInfo>(Entities("Lab").MapEntities));

            GraphNode esx01 = map.GetGraphNode(Find<HostSystem>("esx01.lab.local"));
            Assert.NotNull(esx01);
            // The host map gets web01 in its entity set yet builds no graph node for it.
            Assert.Null(map.GetGraphNode(Find("web01")));
            Assert.Contains(map.GetGraphNode(Find("storage1")), esx01.ChildNodes.ToArray());
            Assert.Contains(map.GetGraphNode(Find("VM Network")), esx01.ChildNodes.ToArray());
            Assert.DoesNotContain(map.GetGraphNode(Find("Backup Network")), esx01.ChildNodes.ToArray());
         }
      }

      [Fact]
      public void VmResourceMapJoinsMachinesToTheirHostsDatastoresAndNetworks()
      {
         using (VirtualMapView map = new VirtualMapView())
         {
            map.VIService = Service();
            // Only web01's entity set is added, yet its datastore, network and host all appear as
            // nodes joined to it.
            map.AddNodes(new Dictionary<ManagedObject, MapEntityInfo>(Entities("web01").MapEntities));

            GraphNode web01 = map.GetGraphNode(Find("web01"));
            Assert.Contains(map.GetGraphNode(Find("storage1")), web01.ChildNodes.ToArray());
            Assert.Contains(map.GetGraphNode(Find("VM Network")), web01.ChildNodes.ToArray());
            // The machine's host joins the map with it.
            GraphNode esx01 = map.GetGraphNode(Find<HostSystem>("esx01.lab.local"));
            Assert.NotNull(esx01);
            Assert.Contains(web01, esx01.ChildNodes.ToArray());
         }
      }

      [Fact]
      public void CustomMapShowsOnlyTheChosenConnections()
      {
         using (CustomMapView map = new CustomMapView())
         {
            map.VIService = Service();
            // Of the seven ConnectionType flags only the third is on. The map must keep the hosts
            // and networks and leave out the machines and datastores.
            map.CreateInventoryGraph(new Dictionary<ManagedObject, MapEntityInfo>(Entities("Lab").MapEntities),
               new MapView.ConnectionType(false, false, true, false, false, false, false));

            Assert.NotNull(map.GetGraphNode(Find<HostSystem>("esx02.lab.local")));
            Assert.NotNull(map.GetGraphNode(Find("Backup Network")));
            Assert.Null(map.GetGraphNode(Find("web01")));
            Assert.Null(map.GetGraphNode(Find("storage1")));
         }
      }

      /// <summary>
      /// Searches depth-first by text and returns the first match in order, or null if none.
      /// </summary>
      private static System.Windows.Forms.TreeNode NodeNamed(System.Windows.Forms.TreeNodeCollection nodes, string text)
      {
         foreach (System.Windows.Forms.TreeNode node in nodes)
         {
            if (node.Text == text)
            {
               return node;
            }
            System.Windows.Forms.TreeNode found = NodeNamed(node.Nodes, text);
            if (found != null)
            {
               return found;
            }
         }
         return null;
      }

      [Fact]
      public void MapsViewMapsTheObjectsCheckedInItsTree()
      {
         // Called for its effect: the shared service is made and registered in Globals before the
         // view is built.
         Service();
         using (System.Windows.Forms.Form main = new System.Windows.Forms.Form())
         {
            // As the main window's View > Maps makes it.
            MapsPropView view = new MapsPropView();
            main.Controls.Add(view);
            view.Init(main, main, 0);
            view.PostInit();
            view.OnFirstActive();
            // Before any tree node is checked, the map holds no host.
            Assert.Null(view.CurrentMap.GetGraphNode(Find<HostSystem>("esx01.lab.local")));

            // Checking the datacenter's tree node is the only step between the two lookups; the
            // host must then be in the current map, joined to its datastore.
            NodeNamed(view.NavView.NavTree.Nodes, "Lab").Checked = true;

            GraphNode esx01 = view.CurrentMap.GetGraphNode(Find<HostSystem>("esx01.lab.local"));
            Assert.NotNull(esx01);
            Assert.Contains(view.CurrentMap.GetGraphNode(Find("storage1")), esx01.ChildNodes.ToArray());
         }
      }

      [Fact]
      public void VMotionCompatibilityFollowsTheHosts()
      {
         VirtualMachine web01 = (VirtualMachine)Find("web01");
         HostSystemArray hosts = new HostSystemArray();
         hosts.Append(Find<HostSystem>("esx02.lab.local"));
         hosts.Append(Find<HostSystem>("esx03.lab.local"));
         StringArray options = new StringArray();
         options.Append("cpu");
         options.Append("software");
         ServiceInstance.HostVMotionCompatibilityArray result = null;
         // The callback runs inline. If it did not, result would stay null and the asserts would
         // fail on a null reference.
         Globals.Vmomi.ServiceInstance.QueryVMotionCompatibility(web01, hosts, options,
            delegate(MethodInvocation m) { result = (ServiceInstance.HostVMotionCompatibilityArray)m.ReturnValue; });

         // esx02 has the processor and VMotion of web01's host; esx03 has neither.
         Assert.Equal(new[] { "cpu", "software" }, result[0].Compatibility.ToArray());
         // Results follow the order of the hosts array: index 0 is esx02 and index 1 is esx03.
         Assert.Empty(result[1].Compatibility.ToArray());
      }

      #endregion
   }
}
