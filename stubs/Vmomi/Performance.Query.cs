// Stand-in for the outside client framework's performance queries of the server API
// (Vmomi.PerformanceManager: the metric ids, query specs, sample series in the normal and the CSV
// form, the provider summary and the calls QueryProviderSummary, QueryAvailableMetric,
// QueryStats and QueryCompositeStats). The stand-in server answers them from its own state
// (StandInServer.PerfQuery.cs). Written from the callers (the performance charts); called members
// only.
using System;
using System.Collections.Generic;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class PerformanceManager
   {
      #region Data types

      public partial class MetricId
      {
         /// <summary>A new, empty metric id.</summary>
         public static MetricId NewInstance()
         {
            return new MetricId();
         }
      }

      public partial class MetricIdArray : DataArray<MetricId>
      {
      }

      public partial class CounterInfoArray
      {
         public CounterInfoArray() { }

         /// <summary>An empty array with room for the given number of counters.</summary>
         public CounterInfoArray(int capacity) { }
      }

      /// <summary>What the server collects for an entity: current (real-time) and summarized statistics.</summary>
      public partial class ProviderSummary : DataObject
      {
         public ManagedObject Entity { get; set; }
         public bool CurrentSupported { get; set; }
         public bool SummarySupported { get; set; }
         /// <summary>Seconds between two real-time samples; -1 where there are none.</summary>
         public int RefreshRate { get; set; }
      }

      /// <summary>The form the samples come in: data objects or comma separated text.</summary>
      public enum Format { normal, csv }

      /// <summary>One entity's query: its metrics, the time range and the interval.</summary>
      public partial class QuerySpec : DataObject
      {
         public ManagedObject Entity { get; set; }
         public DateTimeOptional StartTime { get; set; }
         public DateTimeOptional EndTime { get; set; }
         public IntOptional MaxSample { get; set; }
         public MetricIdArray MetricId { get; set; }
         /// <summary>The sampling period in seconds; unset lets the server choose.</summary>
         public IntOptional IntervalId { get; set; }
         /// <summary>The server's name of a Format value.</summary>
         public string Format { get; set; }
      }

      public partial class QuerySpecArray : DataArray<QuerySpec>
      {
      }

      public partial class MetricSeries : DataObject
      {
         protected MetricId mId;

         public MetricId Id { get { return mId; } set { mId = value; } }
      }

      public partial class MetricSeriesArray : DataArray<MetricSeries>
      {
      }

      /// <summary>A series as comma separated values.</summary>
      public partial class MetricSeriesCSV : MetricSeries
      {
         protected string mValue;

         public string Value { get { return mValue; } set { mValue = value; } }
      }

      public partial class MetricSeriesCSVArray : DataArray<MetricSeriesCSV>
      {
      }

      /// <summary>The samples of one entity.</summary>
      public partial class EntityMetricBase : DataObject
      {
         protected ManagedObject mEntity;

         public ManagedObject Entity { get { return mEntity; } set { mEntity = value; } }
      }

      public partial class EntityMetricBaseArray : DataArray<EntityMetricBase>
      {
      }

      public partial class EntityMetric : EntityMetricBase
      {
         protected SampleInfoArray mSampleInfo;
         protected MetricSeriesArray mValue;

         public SampleInfoArray SampleInfo { get { return mSampleInfo; } set { mSampleInfo = value; } }
         public MetricSeriesArray Value { get { return mValue; } set { mValue = value; } }
      }

      public partial class EntityMetricArray : DataArray<EntityMetric>
      {
      }

      /// <summary>
      /// The samples of one entity as text: the sample infos as "interval,timestamp,..." and one
      /// comma separated series per metric.
      /// </summary>
      public partial class EntityMetricCSV : EntityMetricBase
      {
         public string SampleInfoCSV { get; set; }
         public MetricSeriesCSVArray Value { get; set; }
      }

      /// <summary>The samples of an entity and of its children (the machines of a host, ...).</summary>
      public partial class CompositeEntityMetric : DataObject
      {
         public EntityMetricBase Entity { get; set; }
         public EntityMetricBaseArray ChildEntity { get; set; }
      }

      #endregion

      #region Calls

      private VmomiSupport.StandInServer QueryServer { get { return ((VmomiSupport.BaseService)Host).Server; } }

      /// <summary>Which statistics the server has for the entity.</summary>
      public ProviderSummary QueryProviderSummary(ManagedObject entity)
      {
         return QueryServer.QueryPerfProviderSummary(this, entity);
      }

      /// <summary>
      /// The metrics the server has for the entity in the time range at the interval; no interval
      /// asks for the summarized ones.
      /// </summary>
      public void QueryAvailableMetric(ManagedObject entity, DateTimeOptional beginTime, DateTimeOptional endTime,
                                       IntOptional intervalId, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("PerformanceManager", "QueryAvailableMetric"),
                delegate { return QueryServer.QueryAvailablePerfMetric(this, entity, beginTime, endTime, intervalId); }, handler);
      }

      /// <summary>The samples of each spec's entity; the return value is an EntityMetricBaseArray.</summary>
      public void QueryStats(QuerySpecArray querySpec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("PerformanceManager", "QueryStats"),
                delegate { return QueryServer.QueryPerf(this, querySpec); }, handler);
      }

      /// <summary>
      /// The samples of the spec's entity and of its children; the return value is a
      /// CompositeEntityMetric.
      /// </summary>
      public void QueryCompositeStats(QuerySpec querySpec, MethodInvocationReturnHandler handler)
      {
         Invoke(new MethodName("PerformanceManager", "QueryCompositeStats"),
                delegate { return QueryServer.QueryPerfComposite(this, querySpec); }, handler);
      }

      #endregion
   }
}
