/*
 * Converts CSV-formatted entity statistics into typed objects. Sample info is parsed as pairs of
 * interval and timestamp, and each metric's value string becomes a PerfMetricSeries of 64-bit
 * integers under the same metric ID.
 */
using System;
using Vmomi;
using static Vmomi.PerformanceManager;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

namespace VpxClient.Performance {
   /// <summary>
   /// PerfEntityMetric.
   /// </summary>
   public class PerfEntityMetric : EntityMetric {
      const int MAXSAMPLES = 1000;

      public PerfEntityMetric(EntityMetricCSV csvData) {
         mEntity = csvData.Entity;

         // First parse the sample info
         string[] infoList = (csvData.SampleInfoCSV).Split(new char[] { ',' });
         int stringsIndex = 0;
         mSampleInfo = new SampleInfoArray();
         // Reads the fields two at a time, so "20,a,20,b" gives two sample infos. A trailing
         // unpaired field is ignored because the loop needs two fields left.
         while (stringsIndex < infoList.Length - 1) {
            try {
               PerfSampleInfo sampleInfo = new PerfSampleInfo(Convert.ToInt32(infoList[stringsIndex]), infoList[stringsIndex + 1]);
               mSampleInfo.Append(sampleInfo);
               stringsIndex = stringsIndex + 2;
            } catch (Exception e) {
               Log.Trace(e, "Converting: " + infoList[stringsIndex] + "," + infoList[stringsIndex + 1]);
               stringsIndex = stringsIndex + 2;
            }
         }

         // Then parse the array of csv strings.
         mValue = new MetricSeriesArray();
         foreach (MetricSeriesCSV metricCSV in csvData.Value) {
            string[] stringsArray = metricCSV.Value.Split(new char[] { ',' });
            PerfMetricSeries metricSeries = new PerfMetricSeries(metricCSV.Id, stringsArray);
            mValue.Append(metricSeries);
         }
      }
   }

   /// <summary>
   /// PerfSampleInfo.
   /// </summary>
   public class PerfSampleInfo : SampleInfo {
     public PerfSampleInfo(int interval, string dateTime) {
      mInterval = interval;
      mTimestamp = DateTimeOps.FromString(dateTime);
    }
   }
   
   /// <summary>
   /// PerfMetricSeries.
   /// </summary>
   public class PerfMetricSeries : IntSeries
   {
    /// <summary>
    /// PerfMetricSeries Constructor.
    /// </summary>
    /// <param name="id">Metric Id same for all data points.</param>
    /// <param name="series">Data point values as strings.</param>
    public PerfMetricSeries(MetricId id, string[] series) {
      mId = id;
      mValue = new LongArray();
      // Convert.ToInt64 throws on any field that is not an integer, including an empty field.
      // Nothing here catches it, so one bad value fails the whole constructor.
      foreach (string str in series) {
        mValue.Append(Convert.ToInt64(str));
      }
    }
   }
}
