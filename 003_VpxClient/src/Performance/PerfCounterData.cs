/*
 * Loads the performance counters available for one managed entity and builds the statistics
 * queries for it. RetrieveCounters first fetches the provider summary and then starts two
 * asynchronous available-metric queries: one over the last hour at the provider's refresh rate,
 * and one with no time bounds. Each callback stores its own list and merges it with the other list
 * if that one has already returned. Each callback then calls QueryCounters, which turns metric IDs
 * into counter infos grouped by group key and raises OnMetricsRetrieved. RetrieveData and
 * RetrieveCompositeData then query CSV statistics using that provider summary, and DefaultCounters
 * holds the counter keys charted by default.
 */
using System;
using System.Collections;
using VpxClient.Common;
using Vmomi;
using static Vmomi.PerformanceManager;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

namespace VpxClient.Performance {
   /// <summary>
   /// State is filled in stages. The constructor stores only the manager and the entity, so groups,
   /// metrics and the provider summary stay null until RetrieveCounters and its callbacks have run.
   /// </summary>
   public class PerfCounterData {
      public delegate void PerfMetricsRetrievedEvent();
      /// <summary>
      /// This is raised from QueryCounters after each metric query returns. It may fire twice:
      /// first with whichever list arrived first, then with the merged list.
      /// </summary>
      public event PerfMetricsRetrievedEvent OnMetricsRetrieved;
      PerformanceManager mPerfManager;
      ManagedObject mManagedEntity;
      PerfCounterGroupCollection mGroups;
      PerfCounterGroupCollection mRealTimeGroups;
      PerfCounterGroupCollection mSummarizedGroups;
      MetricIdArray mMetrics;
      MetricIdArray mRealTimeMetrics;
      MetricIdArray mSummarizedMetrics;
      CounterInfoArray mCounters;
      CounterInfoArray mRealTimeCounters;
      CounterInfoArray mSummarizedCounters;
      /// <summary>
      /// Each hash maps CounterInfo.Key to its CounterInfo for the matching metric list. Counters
      /// in the rescpu group are left out of the hashes as well as the groups.
      /// </summary>
      Hashtable mCountersHash;
      Hashtable mRealTimeCountersHash;
      Hashtable mSummarizedCountersHash;
      ProviderSummary mProviderSummary;
      /// <summary>
      /// The callbacks set these so each one knows whether the other list is available to merge.
      /// Both are reset to false at the start of every RetrieveCounters call.
      /// </summary>
      bool mQueryRealTimeMetricsReturned;
      bool mQuerySummarizedMetricsReturned;
      /// <summary>
      /// This is false when the merged metric list is empty, and true once counters and groups have
      /// been computed from it.
      /// </summary>
      bool mMetricsPresent;

      public PerfCounterData(PerformanceManager perfManager, ManagedObject entity) {
         mPerfManager = perfManager;
         mManagedEntity = entity;
      }

      public PerfCounterGroupCollection CounterGroups {
         get {
            return mGroups;
         }
      }

      public PerfCounterGroupCollection RealTimeCounterGroups {
         get {
            return mRealTimeGroups;
         }
      }

      public PerfCounterGroupCollection SummarizedCounterGroups {
         get {
            return mSummarizedGroups;
         }
      }

      public MetricIdArray Metrics {
         get {
            return mMetrics;
         }
      }

      public MetricIdArray RealTimeMetrics {
         get {
            return mRealTimeMetrics;
         }
      }

      public MetricIdArray SummarizedMetrics {
         get {
            return mSummarizedMetrics;
         }
      }

      public bool MetricsPresent {
         get {
            return mMetricsPresent;
         }
      }

      public ProviderSummary ProviderSummary {
         get {
            return mProviderSummary;
         }
      }

      /// <summary>
      /// Reads the global counter table, not this entity's lists. The assertion expects the id to
      /// be present there.
      /// </summary>
      public CounterInfo GetCounterInfo(int id) {
         VpxDebug.Assert(Globals.Vmomi.PerformanceCounters.Contains(id));
         return (CounterInfo)Globals.Vmomi.PerformanceCounters[id];
      }

      /// <summary>
      /// Fetches the provider summary synchronously, fires both metric queries and returns at once
      /// without waiting for them; the return value is always true.
      /// </summary>
      public bool RetrieveCounters() {
         IntOptional refreshRate = null;

         mProviderSummary = mPerfManager.QueryProviderSummary(mManagedEntity);
         // A positive refresh rate drives two things: the update frequency, multiplied by 1000 so
         // 20 becomes 20000, and the interval of the real-time query. Otherwise refreshRate stays
         // null and that query carries no interval.
         if (mProviderSummary != null && mProviderSummary.RefreshRate > 0) {
            Util.UpdateFrequency = mProviderSummary.RefreshRate * 1000;
            refreshRate = mProviderSummary.RefreshRate;
         }

         // These are reset before issuing the queries so that a callback from this round does not
         // merge with a list left over from an earlier call.
         mQueryRealTimeMetricsReturned = false;
         mQuerySummarizedMetricsReturned = false;
         // The window runs from one hour plus the server skew before now to the skew before now.
         // With a 5-minute skew, for example, it covers now minus 65 minutes to now minus 5
         // minutes.
         mPerfManager.QueryAvailableMetric(mManagedEntity,
            DateTime.Now.Subtract(TimeSpan.FromHours(1).Add(Globals.Vmomi.ServerTimeSkew)),
            DateTime.Now.Subtract(Globals.Vmomi.ServerTimeSkew), refreshRate,
            OnRealTimeMetricsReturn);
         // Null start, end and interval ask for every available metric regardless of time, which
         // gives the summarized list.
         mPerfManager.QueryAvailableMetric(mManagedEntity, null, null, null, OnSummarizedMetricsReturn);

         return true;
      }

      /// <summary>
      /// The callbacks may arrive in either order. A failed query is stored as an empty list, so
      /// the merge and QueryCounters still run.
      /// </summary>
      void OnRealTimeMetricsReturn(MethodInvocation method) {
         mQueryRealTimeMetricsReturned = true;
         if (method.Error == null) {
            mRealTimeMetrics = method.ReturnValue as MetricIdArray;
         } else {
            mRealTimeMetrics = new MetricIdArray();
         }
         // If the summarized list is already in, both are merged; otherwise the real-time list
         // stands alone until the other callback merges it.
         if (mQuerySummarizedMetricsReturned) {
            mMetrics = Util.MergeMetricIdArrays(mRealTimeMetrics, mSummarizedMetrics);
         } else {
            mMetrics = mRealTimeMetrics;
         }

         QueryCounters();
      }

      void OnSummarizedMetricsReturn(MethodInvocation method) {
         mQuerySummarizedMetricsReturned = true;
         if (method.Error == null) {
            mSummarizedMetrics = method.ReturnValue as MetricIdArray;
         } else {
            mSummarizedMetrics = new MetricIdArray();
         }
         // This mirrors the real-time callback: the two lists are merged only when the other one
         // has already been stored.
         if (mQueryRealTimeMetricsReturned) {
            mMetrics = Util.MergeMetricIdArrays(mRealTimeMetrics, mSummarizedMetrics);
         } else {
            mMetrics = mSummarizedMetrics;
         }

         QueryCounters();
      }

      /// <summary>
      /// Runs after each callback. It rebuilds the counters and groups for the merged list and for
      /// each list that has returned so far, then notifies listeners in both the empty and the
      /// non-empty case.
      /// </summary>
      void QueryCounters() {
         // With no metrics nothing is recomputed, so earlier counters and groups keep their values
         // while MetricsPresent turns false.
         if (mMetrics.Count == 0) {
            mMetricsPresent = false;
            if (OnMetricsRetrieved != null) {
               OnMetricsRetrieved();
            }
            return;
         }

         ComputeCountersAndGroups(mMetrics, out mCounters, out mCountersHash, out mGroups);

         if (mQueryRealTimeMetricsReturned) {
            ComputeCountersAndGroups(mRealTimeMetrics, out mRealTimeCounters, out mRealTimeCountersHash, out mRealTimeGroups);
         }
         if (mQuerySummarizedMetricsReturned) {
            ComputeCountersAndGroups(mSummarizedMetrics, out mSummarizedCounters, out mSummarizedCountersHash, out mSummarizedGroups);
         }

         mMetricsPresent = true;
         if (OnMetricsRetrieved != null) {
            OnMetricsRetrieved();
         }
      }

      /// <summary>
      /// Turns a metric list into distinct counter infos, a hash from key to counter, and groups
      /// keyed by GroupInfo.Key. Metrics that differ only by instance share one counter.
      /// </summary>
      void ComputeCountersAndGroups(MetricIdArray metrics, out CounterInfoArray counters, out Hashtable countersHash, out PerfCounterGroupCollection groups) {
         IntArray counterIdArray = new IntArray();
         foreach (MetricId metric in metrics) {
            // Several instances of one counter repeat its ID. For example, metrics (5,"0") and
            // (5,"1") add 5 only once.
            if (!(counterIdArray.Contains(metric.CounterId))) {
               counterIdArray.Append(metric.CounterId);
            }
         }

         // With no counter IDs the counters and hash outputs are null, but groups is an empty
         // collection so callers can still enumerate it.
         if (counterIdArray.Count == 0) {
            counters = null;
            countersHash = null;
            groups = new PerfCounterGroupCollection();
            return;
         }

         counters = Util.GetCounters(counterIdArray);

         //
         // now we have all counters
         // we must group them by counters.groupInfo.key
         //   and furthermore by counters.groupInfo.label
         //
         countersHash = new Hashtable(counters.Count);
         groups = new PerfCounterGroupCollection();
         // An empty counter result leaves an empty hash and no groups.
         if (counters.Count == 0) {
            return;
         }

         foreach (CounterInfo counter in counters) {
            // rescpu.query.* are debug related counters are should not be displayed.
            if (counter.GroupInfo.Key == "rescpu") {
               continue;
            }
            // Groups are created on first use, in the order their first counter appears. Each
            // counter joins the group whose key matches its own.
            PerfCounterGroup group = groups.GetGroupForCounter(counter);
            if (group == null) {
               group = new PerfCounterGroup();
               group.GroupInfo = counter.GroupInfo;
               groups.Add(group);
            }
            group.Add(counter);
            // Indexer assignment is used rather than Add, so a repeated counter key overwrites the
            // entry instead of throwing.
            countersHash[counter.Key] = counter;
         }
      }

      /// <summary>
      /// Matches by group key, not by reference, so a group from the merged collection can be found
      /// among the real-time groups. Returns false before the real-time list has been processed.
      /// </summary>
      public bool ContainsRealTimeGroup(PerfCounterGroup group) {
         if (mRealTimeGroups == null) {
            return false;
         }

         foreach (PerfCounterGroup realTimeGroup in mRealTimeGroups) {
            if (realTimeGroup.GroupInfo.Key == group.GroupInfo.Key) {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Returns without ever calling h when metrics is empty. Otherwise it builds CSV-format specs
      /// covering the range item's start and end, and QueryStats reports to h.
      /// </summary>
      public void RetrieveData(MetricIdArray metrics, PerformanceView.RangeItem item, MethodInvocationReturnHandler h) {
         DateTime queryEndTime = item.End;
         DateTime queryStartTime = item.Start;

         if (metrics.Count == 0) {
            return;
         }

         //
         // Prepare the query specs to indicate start and end time
         // for refresh rate
         //
         ManagedObjectArray entities = new ManagedObjectArray();
         entities.Append(mManagedEntity);
         QuerySpecArray srsArray = new QuerySpecArray();
         // The entity list holds only mManagedEntity, so exactly one spec is built.
         foreach (ManagedObject entity in entities) {
            QuerySpec srs = new QuerySpec();
            srs.EndTime = queryEndTime;
            srs.Entity = entity;
            srs.Format = TypeOps.ServerGivenEnumName(Vmomi.PerformanceManager.Format.csv);

            // For the Current range on an entity that is neither a resource pool nor a cluster,
            // the interval is the provider refresh rate if current stats are supported, or 0
            // otherwise. Every other case leaves the interval null.
            if (item.RangeType == PerformanceView.RangeTypes.Current &&
                !(mManagedEntity is ResourcePool) &&
                !(mManagedEntity is ClusterComputeResource)) {

               int interval = 0;
               if (mProviderSummary != null && mProviderSummary.CurrentSupported) {
                  interval = mProviderSummary.RefreshRate;
               }
               srs.IntervalId = interval;
            } else {
               srs.IntervalId = null;
            }
            srs.MaxSample = null;
            srs.MetricId = metrics;
            srs.StartTime = queryStartTime;
            srsArray.Append(srs);
         }
         mPerfManager.QueryStats(srsArray, h);
      }

      /// <summary>
      /// Queries aggregate metrics only, keeping those with an empty instance. If none exist, one
      /// aggregate metric is made from the first metric's counter; for example, (7,"0") and (7,"1")
      /// yield a single (7,""). Empty input returns without calling h.
      /// </summary>
      public void RetrieveCompositeData(MetricIdArray metrics, PerformanceView.RangeItem item, MethodInvocationReturnHandler h) {
         DateTime queryEndTime = item.End;
         DateTime queryStartTime = item.Start;

         if (metrics.Count == 0) {
            return;
         }

         MetricIdArray many = new MetricIdArray();
         foreach (MetricId metric in metrics) {
            if (metric.Instance == "") {
               many.Append(metric);
            }
         }
         if (many.Count < 1) {
            MetricId one = MetricId.NewInstance();
            one.Instance = "";
            one.CounterId = metrics[0].CounterId;
            many.Append(one);
         }

         QuerySpec srs = new QuerySpec();
         srs.EndTime = queryEndTime;
         srs.Entity = mManagedEntity;
         srs.Format = TypeOps.ServerGivenEnumName(Vmomi.PerformanceManager.Format.csv);

         // Same interval rule as in RetrieveData.
         if (item.RangeType == PerformanceView.RangeTypes.Current &&
             !(mManagedEntity is ResourcePool) &&
             !(mManagedEntity is ClusterComputeResource)) {

            int interval = 0;
            if (mProviderSummary != null && mProviderSummary.CurrentSupported) {
               interval = mProviderSummary.RefreshRate;
            }
            srs.IntervalId = interval;
         } else {
            srs.IntervalId = null;
         }
         srs.MaxSample = null;
         srs.MetricId = many;
         srs.StartTime = queryStartTime;

         mPerfManager.QueryCompositeStats(srs, h);
      }

      /// <summary>
      /// Finds the real-time group with the same key as the given group. Returns null when
      /// real-time groups are not computed yet or lack that key.
      /// </summary>
      public PerfCounterGroup GetRealTimeGroupFor(PerfCounterGroup group) {
         if (mRealTimeGroups != null) {
            foreach (PerfCounterGroup realTimeGroup in mRealTimeGroups) {
               if (group.GroupInfo.Key == realTimeGroup.GroupInfo.Key) {
                  return realTimeGroup;
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Same lookup, over the summarized groups.
      /// </summary>
      public PerfCounterGroup GetSummarizedGroupFor(PerfCounterGroup group) {
         if (mSummarizedGroups != null) {
            foreach (PerfCounterGroup summarizedGroup in mSummarizedGroups) {
               if (group.GroupInfo.Key == summarizedGroup.GroupInfo.Key) {
                  return summarizedGroup;
               }
            }
         }
         return null;
      }
   }   // end of class PerfCounterData

   /// <summary>
   /// PerfCounterGroup contains a collection of CounterInfo. It corresponds
   /// to a single category in the counters tree list.
   /// </summary>
   public class PerfCounterGroup : CollectionBase {
      ElementDescription mGroupInfo;
      public ElementDescription GroupInfo {
         get { return mGroupInfo; }
         set { mGroupInfo = value; }
      }

      /// <summary>
      /// Looks up a counter by CounterInfo.Key using a linear scan, not by position, and returns
      /// null when no counter has that key.
      /// </summary>
      public CounterInfo this[int key] {
         get {
            foreach (CounterInfo info in List) {
               if (info.Key == key) {
                  return info;
               }
            }
            return null;
         }
      }
      public int Add(CounterInfo counter) {
         return List.Add(counter);
      }
   }

   /// <summary>
   /// PerfCounterGroupCollection contains a collection of counter groups.
   /// </summary>
   public class PerfCounterGroupCollection : CollectionBase {
      // Accessor by index.
      public PerfCounterGroup this[int index] {
         get { return List[index] as PerfCounterGroup; }
      }

      // Accessor by group key.
      public PerfCounterGroup this[String groupKey] {
         get {
            foreach (PerfCounterGroup group in List) {
               if (group.GroupInfo.Key == groupKey) {
                  return group;
               }
            }
            return null;
         }
      }

      public PerfCounterGroup GetGroupForCounter(CounterInfo counter) {
         return this[counter.GroupInfo.Key];
      }
      public int Add(PerfCounterGroup counters) {
         return List.Add(counters);
      }
   }
   
   /// <summary>
   /// Maps a counter key, built from the group key, name key and rollup type name, to a chart
   /// style. The built-in table is used when no chart settings are given; otherwise the settings'
   /// counters are added with a null style.
   /// </summary>
   public class DefaultCounters : Hashtable {
      static string AVGROLLUP = TypeOps.ServerGivenEnumName(CounterInfo.RollupType.average);
      static string LATESTROLLUP = TypeOps.ServerGivenEnumName(CounterInfo.RollupType.latest);
      static int sNumObjs = 0;
      public DefaultCounters(ChartSettings cs)
      {
         if(cs==null)
         {
            // Each key concatenates the group key, name key and rollup name, e.g. group cpu and
            // name usage give cpuusage followed by the rollup. A value containing "stacked" also
            // qualifies the counter for stacked charts.
            Add(@"cpuusage" + AVGROLLUP, "line");
            Add(@"cpuusagemhz" + AVGROLLUP, "linestacked");
            Add(@"netusage" + AVGROLLUP, "linestacked");
            Add(@"netreceived" + AVGROLLUP, "line");
            Add(@"nettransmitted" + AVGROLLUP, "line");
            Add(@"memvmmemctl" + AVGROLLUP, "line");
            Add(@"memgranted" + AVGROLLUP, "linestacked");
            Add(@"memswapused" + AVGROLLUP, "line");
            Add(@"memsharedcommon" + AVGROLLUP, "line");
            Add(@"memactive" + AVGROLLUP, "line");
            Add(@"memusage" + AVGROLLUP, "line");
            Add(@"diskusage" + AVGROLLUP, "linestacked");
            Add(@"diskread" + AVGROLLUP, "line");
            Add(@"diskwrite" + AVGROLLUP, "line");
            Add(@"sysuptime" + LATESTROLLUP, "line");
            Add(@"sysresourceCpuUsage" + AVGROLLUP, "line");
            Add(@"clusterServicescpufairness" + LATESTROLLUP, "line");
            Add(@"clusterServicesmemfairness" + LATESTROLLUP, "line");
            Add(@"clusterServiceseffectivecpu" + AVGROLLUP, "line");
            Add(@"clusterServicesfailover" + LATESTROLLUP, "line");
            Add(@"licensevdiVmAvail" + LATESTROLLUP, "line");
            Add(@"licensevdiVmExcess" + LATESTROLLUP, "line");
            Add(@"managementAgentswapUsed"+AVGROLLUP, "line");
            Add(@"managementAgentmemUsed"+AVGROLLUP, "line");
            Add(@"managementAgentswapIn"+AVGROLLUP, "line");
            Add(@"managementAgentswapOut"+AVGROLLUP, "line");
         }
         else
         {
            // Entries taken from settings carry no style. Hashtable.Add throws ArgumentException
            // if the settings list repeats a key.
            if(cs.Counters!=null)
               for(int i=0; i<cs.Counters.Count;i++)
                  Add(cs.Counters[i], null);
         }
      }

      static DefaultCounters singleDefaultCounters=null;

      /// <summary>
      /// Builds the built-in table on the first call and returns that same instance on every later
      /// call. sNumObjs only records that the table has been built.
      /// </summary>
      public static DefaultCounters GetDefaultCounters()
      {
        if(sNumObjs == 0)
          {        
               singleDefaultCounters = new DefaultCounters(null);
               sNumObjs++;
          }
         return singleDefaultCounters;
      }

      /// <summary>
      /// Builds the key from the counter and checks it against the table. For counters from a file,
      /// the key is lowercased and only its presence matters. Otherwise the stored style decides:
      /// "line" and "linestacked" both match line graphs, but only "linestacked" matches stacked
      /// ones.
      /// </summary>
      public bool IsDefaultCounter(CounterInfo ctr, bool isLineGraph, bool fromFile)
      {
         if(!fromFile)
         {
            string retValue = ctr.GroupInfo.Key+ctr.NameInfo.Key+TypeOps.ServerGivenEnumName(ctr.RollupType_);
            if(isLineGraph)
            {
               if(Contains(retValue) && ((string)(this[retValue])).IndexOf("line")!=-1)
                  return true;
            }
            else  if(Contains(retValue) && ((string)(this[retValue])).IndexOf("stacked")!=-1)
               return true;
         }
         else
         {
            string str = ctr.GroupInfo.Key+ctr.NameInfo.Key+TypeOps.ServerGivenEnumName(ctr.RollupType_);
            str = str.ToLower();
            if(Contains(str) ) 
                  return true;
            }
         return false;
      }   
   }
}
