/*
 * Turns server performance results into chart data: it flattens raw query results, folds each new
 * update into the data already shown, computes latest, minimum, maximum and average values for
 * legends, picks the counters a chart starts with, and exports series to a spreadsheet. Raw
 * results enter through ProcessData; composite results become a single EntityMetric that holds
 * every series. MergeData later folds a newer result into that array, and GetSeries and the
 * summary methods search only its first element. The value -1, written by the merge and alignment
 * code, marks a sample with no data; the summary and conversion methods skip it, clamp it to zero
 * or show a not-available text. Merging grows a series by at most one sample per update, up to a
 * window of 3600000 / UpdateFrequency samples, which is 180 at the default rate. GetCounters reads
 * and refreshes the counter cache held in Globals.Vmomi.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography.X509Certificates; //part of mscorlib
using System.Collections;
using System.Globalization;
using System.Collections.Specialized;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using static Vmomi.PerformanceManager;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.Performance
{
    public class Util
    {

        #region Methods
        /// <summary>
        /// Builds one display value per sample, so the list mixes strings and numbers. A negative
        /// value becomes the localized not-available text. A value whose unit matches the localized
        /// percent label is divided by 100, and any other value is kept as the raw long. Example:
        /// with percent units, [4250, -1, 100] gives [42.5, NA text, 1].
        /// </summary>
        public static System.Collections.ArrayList SeriesToArray(
            Vmomi.PerformanceManager.IntSeries series,
            string unit)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList(series.Value.Count);
            for(int j = 0; j< series.Value.Count; j++)
            {
                // Negative values are tested before the unit, so a missing sample never reaches
                // the percent division.
                if(series.Value[j]<0)
                {
                    result.Add(Resource.GetString("vpxClient.NA"));
                }
                else if(unit == Resource.GetString("Performance.CounterUnit.Percent"))
                {
                    // The 100.0 literal makes this a floating division, so 4250 becomes 42.5
                    // rather than 42.
                    result.Add(series.Value[j]/100.0);
                }
                else
                {
                    result.Add(series.Value[j]);
                }
            }
            return result;
        }

        public static Point MiddlePoint(Point pt1, Point pt2)
        {
            // Integer division truncates each coordinate, so (1,1) and (2,4) give (1,2).
            return new Point((pt1.X + pt2.X)/2, (pt1.Y + pt2.Y)/2);
        }

        public static int Distance(Point pt1, Point pt2)
        {
            // Each difference is widened to double before squaring, so large coordinates cannot
            // overflow int. The root is truncated: (0,0) to (3,4) gives 5, and (0,0) to (1,1)
            // gives 1.
            return (int)Math.Sqrt((double)(pt2.X - pt1.X)*(pt2.X - pt1.X) + (double)(pt2.Y - pt1.Y)*(pt2.Y - pt1.Y));
        }


        /// <summary>
        /// Picks an axis label style from the span. At least 365 days gives "month year", at least
        /// 30 days gives "month day", more than one whole day gives "day, time", and otherwise the
        /// hours part of the span chooses between "hours" and "min". Example: 45 days gives "month
        /// day", 3 days gives "day, time", 5 hours gives "hours" and 40 minutes gives "min".
        /// GetTimeString switches on these exact strings, so a change here must be mirrored there.
        /// </summary>
        public static string GetTimeUnits(DateTime start, DateTime end)
        {
            TimeSpan s = end.Subtract(start);
            if(s.Days >= 365)
            {
                return "month year";
            }
            else if(s.Days >= 30)
            {
                return "month day";
            }
            else if(s.Days > 1)
            {
                return "day, time";
            }
            else if(s.Hours != 0)
            {
                return "hours";
            }
            else
            {
                return "min";
            }
        }

        public static string GetTimeString(DateTime start, DateTime end, DateTime val)
        {
            // The two short-time cases follow the current culture. The day and month cases use
            // invariant patterns, so day and month names stay in their invariant English form
            // whatever the culture.
            switch(GetTimeUnits(start, end))
            {
	            case "min":
		            return val.ToShortTimeString();
	            case "hours":
		            return val.ToShortTimeString();
	            case "day, time":
		            // Gives an abbreviated day name, a comma and 24-hour time, such as "Mon,
		            // 14:05".
		            return val.ToString("ddd, HH:mm",DateTimeFormatInfo.InvariantInfo);
	            case "month day":
		            return val.ToString("MMM d", DateTimeFormatInfo.InvariantInfo);
	            case "month year":
		             // Gives a three-letter month name followed by a two-digit year.
		             return val.ToString("MMM yy", DateTimeFormatInfo.InvariantInfo);
            }
            // Reached only if GetTimeUnits returns a string not listed above.
            return "";
        }

        /// <summary>
        /// Groups every series by the label of its counter group and hands the groups, with layout
        /// options, to ExcelPopulate, which writes Filename. The first series seen for a group
        /// creates its PerfGroup, using that series' unit, unit label and name and the sample
        /// timeline of its own EntityMetric. Later series of the same group are added to that
        /// PerfGroup.
        /// </summary>
        public static void CreateExcel(
            PerformanceView.PerfChartTypes ChartType,
            System.Drawing.Size ChartSize,
            EntityMetricArray metrics,
            PerfCounterData CounterData,
            string Filename)
        {

            // ListDictionary enumerates in insertion order, so groups reach the generator in the
            // order their first series appear.
            ListDictionary keyData = new ListDictionary();

            foreach(EntityMetric metric in metrics)
            {
                foreach(IntSeries series in metric.Value)
                {
                    // Each series is cast to MetricSeries to reach its Id; a series that is not a
                    // MetricSeries throws InvalidCastException here.
                    string unit = CounterData.GetCounterInfo(((MetricSeries)series).Id.CounterId).UnitInfo.Key;
                    string unitLabel = CounterData.GetCounterInfo(((MetricSeries)series).Id.CounterId).UnitInfo.Label;
                    string group = CounterData.GetCounterInfo(((MetricSeries)series).Id.CounterId).GroupInfo.Label;
                    string name = CounterData.GetCounterInfo(((MetricSeries)series).Id.CounterId).NameInfo.Label;

                    // Keyed by group label, so counters from the same group share one PerfGroup
                    // whatever their individual names.
                    if(keyData.Contains(group))
                    {
                        ((VpxClientCommon.Util.PerfGroup)keyData[group]).Add(series, name, unit, unitLabel);
                    }
                    else
                    {
                        keyData.Add(group, new VpxClientCommon.Util.PerfGroup(group, unit, unitLabel, name, series, metric.SampleInfo));
                    }
                }
            }


            ListDictionary options = new ListDictionary();
            options.Add("FontName", "Arial");
            options.Add("FontSize", "8");

            // The sample count given to the generator comes from the first entity only, and an
            // empty metrics array throws here.
            options.Add("NumSamples", metrics[0].SampleInfo.Count);
            options.Add("GraphWidth", ChartSize.Width);
            options.Add("GraphHeight", ChartSize.Height);

            //this data doesn't exist in the Chart classes yet, assume some default values
            bool stacked = ChartType == PerformanceView.PerfChartTypes.Stacked 
                        || ChartType == PerformanceView.PerfChartTypes.StackedPerVm;
            // Both stacked kinds become a stacked area chart; every other chart type becomes a
            // standard line chart.
            if(stacked)
            {
                options.Add("Type", "Area");
                options.Add("SubType", "Stacked");
            }
            else
            {
                options.Add("Type", "Line");
                options.Add("SubType", "Standard");
            }
            options.Add("XAxis", "Time");

            
            // The options are fixed in the constructor, and the grouped series are passed only to
            // Generate.
            VpxClientCommon.ExcelPopulate generator = new VpxClientCommon.ExcelPopulate(Filename, options);
            generator.Generate(keyData);
        }

        /// <summary>
        /// Concatenates the MetricIdArray values of the dictionary in enumeration order and keeps
        /// duplicates. Every value must be a MetricIdArray, or the foreach cast throws.
        /// </summary>
        public static MetricIdArray MergeMetrics(ListDictionary metrics)
        {
            MetricIdArray merge = new MetricIdArray();

			foreach (MetricIdArray array in metrics.Values)
			{
				foreach (MetricId metric in array)
				{
					merge.Append(metric);
				}							
			}
            return merge;
        }

		/// <summary>
		/// Unions two id arrays, keeping one id per counter and instance pair. For a pair present
		/// in both arrays, the entry from array1 is kept. A null argument is treated as empty.
		/// </summary>
		public static MetricIdArray MergeMetricIdArrays(MetricIdArray array1, MetricIdArray array2)
		{
			Hashtable ht = new Hashtable();
			if(array1 != null)
			{
				foreach (MetricId metric in array1)
				{
					// The key joins counter id and instance, so counter 6 with an empty instance
					// becomes "6," and counter 6 on "disk0" becomes "6,disk0".
					if(!ht.ContainsKey(metric.CounterId + "," + metric.Instance))
					{
						ht.Add(metric.CounterId + "," + metric.Instance, metric );
					}
				}
			}
			if(array2 != null)
			{
				foreach (MetricId metric in array2)
				{
					if(!ht.ContainsKey(metric.CounterId + "," + metric.Instance))
					{
						ht.Add(metric.CounterId + "," + metric.Instance, metric );
					}
				}
			}
			MetricIdArray result = new MetricIdArray();
			// Results come out in Hashtable enumeration order, which does not follow input order,
			// so callers cannot rely on ordering.
			foreach(MetricId metric in ht.Values)
			{
				result.Append(metric);
			}
			return result;
		}

        /// <summary>
        /// Creates one MetricGroupItem per counter group, pairing it with that group's real-time
        /// and summarized variants, and sorts the items case-insensitively by group label. The
        /// sorted items are appended to mMetricGroups and also bound to the list box, which shows
        /// each item's Description. Either target may be null and is then skipped.
        /// </summary>
        public static void PopulateMetricGroups(ArrayList mMetricGroups, CheckedListBox list, PerfCounterData counterData)
        {
            ArrayList sorted = new ArrayList();

            foreach(PerfCounterGroup counter in counterData.CounterGroups)
            {
                PerformanceView.MetricGroupItem newItem;
                newItem = (new PerformanceView.MetricGroupItem(counter, counterData.GetRealTimeGroupFor(counter), counterData.GetSummarizedGroupFor(counter)));
                
				sorted.Add(newItem);
            }

            IComparer comparer = new MetricGroupItemComparer();
            // The sort uses MetricGroupItemComparer, defined below, which compares the GroupInfo
            // labels of the items.
            sorted.Sort(comparer);

            if(mMetricGroups != null)
            {
                mMetricGroups.AddRange(sorted);
            }
            if(list != null)
            {
                list.DataSource = sorted;
                list.DisplayMember = "Description";
            }
        }

        public static int MetricGroupStrLen(PerfCounterData counterData)
        {
            // Starts at 0, so an empty group collection returns 0.
            int maxLen = 0;
            foreach(PerfCounterGroup counter in counterData.CounterGroups)
            {
                // Tracks the length of the longest group ToString text.
                maxLen = Math.Max(counter.ToString().Length, maxLen);
            }
            return maxLen;
        }

        /// <summary>
        /// Callback that receives each chosen metric id. The Populate methods call it once per
        /// accepted id, plus once per VM name for stacked per-VM charts.
        /// </summary>
        public delegate void AddMetricsDelegate(MetricId metric);

        /// <summary>
        /// Passes to addMetric each id whose counter is in item's group and is a default counter
        /// for this chart type, allowing at most two distinct unit labels. Every branch of the
        /// inner while ends in break, so it runs at most once per metric and works as a gate. A
        /// metric with a new unit is skipped once two units are taken, while metrics in an accepted
        /// unit still pass. Example: units Percent, MHz, KB, Percent in that order add the first,
        /// second and fourth metric.
        /// </summary>
        public static void PopulateMetricsDefault(AddMetricsDelegate addMetric, PerformanceView.MetricGroupItem item, MetricIdArray metricsArray, PerformanceView.PerfChartTypes type, ArrayList vms)
        {
            ArrayList addedUnitTypes = new ArrayList();
            
            string unit = "";
            PerfCounterGroup counter = item.Group;

            DefaultCounters counterList = DefaultCounters.GetDefaultCounters();

            foreach(MetricId metric in metricsArray)
            {
                // The group indexer returns null for a counter outside this group, so that id is
                // skipped.
                CounterInfo info = counter[metric.CounterId];
                if(info != null)
                {
                    // The second argument tells the default-counter list whether this is a line
                    // chart; the third argument is false here and true in PopulateMetricsCustom.
                    if(counterList.IsDefaultCounter(info, type == PerformanceView.PerfChartTypes.Line, false))
                    {
                        unit = info.UnitInfo.Label;

                        while(addedUnitTypes.Count <= 2)
                        {
                            if((!addedUnitTypes.Contains(unit)) && (addedUnitTypes.Count == 2))
                            {
                                break;
                            }
                            else
                            {
                                if(!addedUnitTypes.Contains(unit))
                                {
                                    addedUnitTypes.Add(unit);
                                }
                                // With a null callback the unit is still recorded, so later
                                // metrics still face the two-unit limit even though nothing is
                                // added.
                                if(addMetric == null)
                                {
                                    break;
                                }
                                if(addMetric != null)
                                {
                                    addMetric(metric);
                                    // For stacked per-VM charts each accepted metric is followed
                                    // by one id per VM name with the same counter, so three VMs
                                    // and two accepted metrics produce eight calls.
                                    if(type == PerformanceView.PerfChartTypes.StackedPerVm)
                                    {
                                        //these are verified tokens to specifically implement a stacked
                                        //per vm graph. They are for virtual disk and number of
                                        //virtual machines.
                                        if(vms != null)
                                        {
                                            foreach(string vm in vms)
                                            {
                                                MetricId metric2 = MetricId.NewInstance();
                                                metric2.Instance = vm;
                                                metric2.CounterId = metric.CounterId;
                                                addMetric(metric2);
                                            }
                                            break;
                                        }						
                                    
                                    }
                                    break;

                                }

                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Picks metrics for a custom chart. A counter must be in item's group and be a default
        /// counter for the DefaultCounters built from cs. It is then added once for each entry of
        /// cs.Instances equal to its instance. Any exception, including one thrown by the callback,
        /// is traced and ends the walk, and ids already added stay added.
        /// </summary>
        public static void PopulateMetricsCustom(AddMetricsDelegate addMetric, PerformanceView.MetricGroupItem item, MetricIdArray metricsArray, PerformanceView.PerfChartTypes type, ArrayList vms, ChartSettings cs)
        {
            try
            {
                string metricInstance;

                PerfCounterGroup counter = item.Group;

                DefaultCounters counterList = new DefaultCounters(cs);

                for (int i = 0; i < metricsArray.Count; i++)
                {
                    MetricId metric = (MetricId)metricsArray[i];
                    CounterInfo info = counter[metric.CounterId];

                    if (info != null && counterList.IsDefaultCounter(info, true, true))
                    {

                        if (cs.Instances != null)
                        {
                            // a counter can have multiple instances. ignore ones that aren't needed.
                            foreach (string ci in cs.Instances)
                            {
                                // An empty instance is compared as cs.ManagedObject, so an id with
                                // no instance is added when the settings list the managed object's
                                // name.
                                metricInstance = metric.Instance;
                                if (metricInstance == "")
                                {
                                    metricInstance = cs.ManagedObject;
                                }
                                // Duplicate entries in cs.Instances add the same id more than
                                // once.
                                if (metricInstance == ci)
                                {
                                    if (addMetric != null)
                                    {
                                        addMetric(metric);
                                    }
                                }
                            }
                        }

                        // The per-VM ids are added for every accepted counter, whether or not
                        // cs.Instances is null.
                        if (type == PerformanceView.PerfChartTypes.StackedPerVm)
                        {
                            //these are verified tokens to specifically implement a stacked
                            //per vm graph. They are for virtual disk and number of virtual machines.
                            if (vms != null)
                            {
                                foreach (string vm in vms)
                                {
                                    MetricId metric2 = MetricId.NewInstance();
                                    metric2.Instance = vm;
                                    metric2.CounterId = metric.CounterId;
                                    addMetric(metric2);
                                }
                            }
                        }                        
                    }
                }
            }
            catch (Exception e)
            {
                Log.Trace(e);
            }
        }

        /// <summary>
        /// Rounds num to one significant digit, moving one step up when isMax is true and one step
        /// down otherwise. The loop leaves digits holding the decimal length and firstDigit holding
        /// the leading digit. Example: 347 gives digits 3 and firstDigit 3, so the result is 400
        /// for a maximum and 200 for a minimum. For 0, digits stays 0 and Pow(10, -1) casts to 0,
        /// so the result is 0.
        /// </summary>
        public static int roundedNum(long num, bool isMax)
        {
            int digits = 0;
            long firstDigit = 1;
            // Division truncates toward zero, so a negative num keeps a negative leading digit:
            // -347 gives firstDigit -3, hence -200 when isMax is true and -400 otherwise.
            while(num != 0)
            {
                firstDigit = num;
                num = num / 10;
                digits++;
            }
            if(isMax)
            {
                // The power is cast to int before multiplying, so a single digit such as 7 yields
                // 1 * 8 = 8, or 1 * 6 = 6 for the minimum.
                return (int)Math.Pow(10, digits - 1) * ((int)firstDigit + 1);
            }
            else
            {
                return (int)Math.Pow(10, digits - 1) * ((int)firstDigit - 1);
            }
        }

        //
        // Merge oldData and newData and return a new array of 
        // EntityMetric objects.
        //
        public static EntityMetricArray MergeData(
            EntityMetricArray oldData,
            EntityMetricArray newData,
            MetricIdArray metrics)
        {
            // Works in place on the first element of each array. Samples and values move out of
            // oldData into newData, and newData itself is returned. An empty metrics list returns
            // null and leaves both arrays unchanged.
            if(metrics.Count != 0)
            {
                SampleInfoArray olddataSample = oldData[0].SampleInfo;
                SampleInfoArray newdataSample = newData[0].SampleInfo;

                MetricSeriesArray oldSeries = oldData[0].Value;
                MetricSeriesArray newSeries = newData[0].Value;

                int newMaxSamples = newdataSample.Count;
                // Both counts are read from newData before any old sample moves in, so
                // oldMaxSamples holds the number of samples this update brought.
                int oldMaxSamples = newdataSample.Count;
                int currentdataCount = olddataSample.Count;
                // Window size in samples: 3600000 ms divided by the default UpdateFrequency of
                // 20000 ms is 180.
                int updatedFrequency = 3600000 / UpdateFrequency;

                //make the old and new data arrays the same size
                while(newMaxSamples < currentdataCount)
                {
                    // Old samples move from the end of oldData to the front of newData until
                    // newData has as many as oldData had, which keeps the merged timeline in time
                    // order. Example: with 5 old samples and 1 new one, four moves run, then the
                    // step below moves one more, giving 6 samples and an empty old list. With 180
                    // old samples the window stays at 180, and one old sample is left behind.
                    newdataSample.Insert(0, olddataSample[olddataSample.Count - 1]);
                    olddataSample.RemoveAt(olddataSample.Count - 1);
                    newMaxSamples++;
                }
                // This extra move lets the timeline grow by one sample per update until it reaches
                // the window; it expects oldData to still hold a sample.
                if (newdataSample.Count < updatedFrequency)
                {
                    newdataSample.Insert(0, olddataSample[olddataSample.Count - 1]);
                    olddataSample.RemoveAt(olddataSample.Count - 1);
                }


                bool found = false;
                //if the metric is missing in the new array add it
                for (int i = 0; i < oldSeries.Count; i++)
                {
                    // Old and new series are paired by instance and counter id, and each pair goes
                    // through MergeSeries, which moves values the same way the sample step above
                    // moves samples.
                    IntSeries oldDat = (IntSeries)oldSeries[i];
 
                    found = false;
                    for (int j = 0; j < newSeries.Count; j++)
                    {

                        IntSeries newDat = (IntSeries)newSeries[j];


                        if (oldDat.Id.Instance == newDat.Id.Instance && oldDat.Id.CounterId == newDat.Id.CounterId)
                        {
                            MergeSeries(oldDat.Value, newDat.Value);
                            found = true;
                            break;
                        }
                    }

  
                    if (!found)
                    {
                        // An old series with no counterpart in the update is carried over at its
                        // old index, and its own values are then shifted and padded to line up
                        // with the grown timeline.
                        newSeries.Insert(i, oldSeries[i]);
               
                        //Fill in the new metric with -1
                        LongArray data = (newSeries[i] as IntSeries).Value;
                        currentdataCount = data.Count;
                        int index = 0;
                        int infoIdx = 0;
                        infoIdx = oldMaxSamples;
                        // When the carried values plus the new samples would pass the window,
                        // values shift left by the number of new samples. Below that, -1 is
                        // appended until the length reaches old plus new or the window. Example: 5
                        // old values with 1 new sample are not shifted and gain one trailing -1,
                        // giving 6 values.
                        if (currentdataCount + oldMaxSamples > updatedFrequency)
                        {
                            while (index < currentdataCount - oldMaxSamples)
                            {
                                if (index < data.Count)
                                {
                                    data[index++] = data[infoIdx++];
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        while (data.Count < currentdataCount + oldMaxSamples && data.Count < updatedFrequency)
                        {
                            data.Insert(data.Count, -1);
                        }
                    }
                }

                //fill in the data with -1 so the arrays are the same size
                for (int i = 0; i < newSeries.Count; i++)
                {
                    IntSeries newDat = (IntSeries)newSeries[i];
                    // A series first seen in this update is padded at the front with -1 to the
                    // merged sample count, so a new counter with 1 value on a 6-sample timeline
                    // gets five leading -1 values.
                    while (newDat.Value.Count < newData[0].SampleInfo.Count)
                    {
                        newDat.Value.Insert(0, -1);
                    }
                }

                return newData;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Applies the sample move of MergeData to value arrays, changing both arrays in place.
        /// Values move from the end of oldSeries to the front of newSeries until it reaches
        /// oldSeries' original length, then one more while under 3600000 / UpdateFrequency. The
        /// extra move expects oldSeries to still hold a value. Example: old [1,2,3] and new [4]
        /// give new [1,2,3,4] and an empty old array.
        /// </summary>
        public static void MergeSeries(LongArray oldSeries, LongArray newSeries)
        {
            //make the old and new data arrays the same size
            
            int newseriesCount = newSeries.Count;
            int oldSeriesCount = oldSeries.Count;
            
            while(newseriesCount < oldSeriesCount)
            {
                newSeries.Insert(0, oldSeries[oldSeries.Count-1]);
                oldSeries.RemoveAt(oldSeries.Count-1);
                newseriesCount++;
            }
            if (newSeries.Count < 3600000 / UpdateFrequency)
            {
                newSeries.Insert(0, oldSeries[oldSeries.Count - 1]);
                oldSeries.RemoveAt(oldSeries.Count - 1);
            }
        }

        /// <summary>
        /// Returns the first series in mCurrentData[0] whose instance and counter id equal
        /// metric's, or null if none does. Only the first entity is searched, which matches
        /// ProcessCompositeData placing every series in one entity. Any exception, such as an empty
        /// array, goes to VpxDebug.Assert and yields null.
        /// </summary>
        public static IntSeries GetSeries(MetricId metric , EntityMetricArray mCurrentData)
        {

            try
            {
                MetricSeriesArray data = mCurrentData[0].Value;
                foreach (IntSeries series in data)
                {
                    if (metric.Instance == series.Id.Instance && metric.CounterId == series.Id.CounterId)
                    {
                        return series;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                VpxDebug.Assert(false, e.Message, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Formats the last sample of the matching series, with negative values shown as 0. The
        /// percent test comes first, so a percent value is divided by 100 and otherwise an uptime
        /// value is divided by 86400, the seconds in a day: 172800 shows as "2". The text uses the
        /// current culture, and it is "" when the series is missing or an exception occurs.
        /// </summary>
        public static string GetSeriesLatest(MetricId metric, EntityMetricArray mCurrentData, string units, bool uptime)
        {
            try
            {
                IntSeries count = GetSeries(metric, mCurrentData);
                if (count != null)
                {
                    int num = (int)count.Value[count.Value.Count - 1];
                    num = Math.Max(num, 0);

                    if (units == Resource.GetString("Performance.CounterUnit.Percent"))
                    {
                        return (num / 100.0).ToString();
                    }
                    else if (uptime)
                    {
                        return (num / 86400.0).ToString();
                    }
                    else
                    {
                        Math.Round((Decimal)num, 2);
                        return num.ToString();
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                VpxDebug.Assert(false, e.Message, e.StackTrace);
                Log.Trace(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Smallest sample, clamped to 0, then divided by 100 for percent and by 86400 for uptime
        /// (both divisions apply when both match), and rounded to two decimals. Gaps stored as -1
        /// are not skipped, so any gap makes the minimum 0: [-1, 50, 30] gives "0". An empty series
        /// throws on Value[0] and the method returns "".
        /// </summary>
        public static string GetSeriesMin(MetricId metric, EntityMetricArray mCurrentData, string units, bool uptime)

        {
            try
            {
                IntSeries count = GetSeries(metric, mCurrentData);
                if (count != null)
                {
                    float min = count.Value[0];
                    for (int i = 0; i < count.Value.Count; i++)
                    {
                        if (count.Value[i] < min)
                        {
                            min = count.Value[i];
                        }
                    }
                    min = Math.Max(min, 0);

                    if (units == Resource.GetString("Performance.CounterUnit.Percent"))
                    {
                        min = min / 100.0F;
                    }
                    if (uptime)
                    {
                        min = min / 86400.0F;
                    }

                    Decimal d = Math.Round((Decimal)min, 2);
                    return d.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                VpxDebug.Assert(false, e.Message, e.StackTrace);
                Log.Trace(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Largest sample, with the same clamping and scaling as GetSeriesMin. The returned text
        /// comes from the float max itself, so 4250 in percent units gives "42.5".
        /// </summary>
        public static string GetSeriesMax(MetricId metric, EntityMetricArray mCurrentData, string units, bool uptime)
        {
            try
            {
                IntSeries count = GetSeries(metric, mCurrentData);
                if (count != null)
                {
                    float max = count.Value[0];
                    for (int i = 0; i < count.Value.Count; i++)
                    {
                        if (count.Value[i] > max)
                        {
                            max = count.Value[i];
                        }
                    }

                    max = Math.Max(max, 0);

                    if (units == Resource.GetString("Performance.CounterUnit.Percent"))
                    {
                        max = max / 100;
                    }
                    if (uptime)
                    {
                        max = max / 86400;
                    }

                    Decimal d = Math.Round((Decimal)max,2);
                    return max.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                VpxDebug.Assert(false, e.Message, e.StackTrace);
                Log.Trace(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Mean of the non-negative samples only, so -1 gaps do not pull it down: [-1, 40, 60]
        /// gives 50. A series with no valid samples yields "-", while a missing series yields "",
        /// so callers can tell the two cases apart. Scaling and rounding match GetSeriesMin.
        /// </summary>
        public static string GetSeriesAverage(MetricId metric, EntityMetricArray mCurrentData, string units, bool uptime)
        {
            try
            {
                IntSeries count = GetSeries(metric, mCurrentData);
                if (count != null)
                {
                    float total = 0F;

                    int effectiveCount = 0;
                    for (int i = 0; i < count.Value.Count; i++)
                    {
                        if (count.Value[i] >= 0)
                        {
                            total += count.Value[i];
                            effectiveCount++;
                        }
                    }

                    if (effectiveCount > 0)
                    {
                        total /= effectiveCount;
                    }
                    else
                    {
                        return "-";
                    }

                    if (units == Resource.GetString("Performance.CounterUnit.Percent"))
                    {
                        total /= 100;
                    }
                    if (uptime)
                    {
                        total /= 86400;
                    }

                    Decimal d = Math.Round((Decimal)total, 2);
                    return d.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                VpxDebug.Assert(false, e.Message, e.StackTrace);
                Log.Trace(e.ToString());
                return "";
            }
        }

        /// <summary>
        /// Routes a raw query result by its runtime type: plain arrays go to ProcessSimpleData, and
        /// composite results go to ProcessCompositeData, which also fills childNames. Null or any
        /// other type yields null.
        /// </summary>
        public static EntityMetricArray ProcessData(Object perfData, MetricIdArray metrics, ArrayList childNames)
        {
            if (perfData is EntityMetricBaseArray)
            {
                return Util.ProcessSimpleData(perfData as EntityMetricBaseArray);
            }
            else if (perfData is CompositeEntityMetric)
            {
                return Util.ProcessCompositeData(perfData as CompositeEntityMetric, childNames, metrics);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Keeps EntityMetric entries as they are and wraps CSV entries in PerfEntityMetric, so
        /// every element offers the same series interface. Entries of any other type are dropped,
        /// so the result can be shorter than the input.
        /// </summary>
        public static EntityMetricArray ProcessSimpleData(EntityMetricBaseArray entMetBaseArr)
        {
            EntityMetricArray entMetArr = new EntityMetricArray();

            foreach (EntityMetricBase entMetBase in entMetBaseArr)
            {
                if (entMetBase is EntityMetric)
                {
                    entMetArr.Append(entMetBase as EntityMetric);
                }
                else if (entMetBase is EntityMetricCSV)
                {
                    entMetArr.Append(new PerfEntityMetric(entMetBase as EntityMetricCSV));
                }
            }

            return entMetArr;
        }

        /// <summary>
        /// Flattens a parent entity and its children into a single EntityMetric on the parent's
        /// timeline. Children are matched to requested metrics by inventory name, and each matching
        /// child series is renamed, padded to the parent's sample times and appended to the
        /// parent's values. Every name used is added to childNames, which must then be non-null. A
        /// null parent entity yields null, and any exception is traced and yields null.
        /// </summary>
        public static EntityMetricArray ProcessCompositeData(CompositeEntityMetric compositeData, ArrayList childNames, MetricIdArray metrics)
        {
            try
            {
                EntityMetricArray entMetArr = null;
                entMetArr = new EntityMetricArray();

                if (compositeData.Entity != null)
                {
                    EntityMetric compData = null;
                    if (compositeData.Entity is EntityMetric)
                    {
                        compData = (EntityMetric)compositeData.Entity;
                    }
                    else if (compositeData.Entity is EntityMetricCSV)
                    {
                        compData = new PerfEntityMetric(compositeData.Entity as EntityMetricCSV);
                    }
                    else
                    {
                        VpxDebug.Assert(false, "CompositeEntityMetric.Entity is not of type entityMetric");
                        return (null);
                    }

                    bool isHost = false;
                    // An empty instance in any requested metric keeps the parent's own series and
                    // adds its name before any child name; otherwise the parent's series are
                    // cleared.
                    foreach (MetricId metric in metrics)
                    {
                        if (metric.Instance == "")
                        {
                            isHost = true;
                            break;
                        }
                    }

                    if (isHost)
                    {
                        string name = Globals.Vmomi.Service.Inventory.GetName(compData.Entity);
                        childNames.Add(name);
                    }
                    else
                    {
                        //hide the parent data since we don't need it for instances charts
                        compData.Value.Clear();
                    }

                    foreach (EntityMetricBase metBase in compositeData.ChildEntity)
                    {
                        EntityMetric childData = null;

                        if (metBase is EntityMetric)
                        {
                            childData = (EntityMetric)metBase;
                        }
                        else if (metBase is EntityMetricCSV)
                        {
                            childData = new PerfEntityMetric(metBase as EntityMetricCSV);
                        }
                        else
                        {
                            continue;
                        }

                        // get the local instance name
                        string chitem = Globals.Vmomi.Service.Inventory.GetName(childData.Entity);

                        // fixes bug# 224888
                        if (chitem == null || chitem == String.Empty)
                        {
                            // Children without an inventory name are skipped, because no requested
                            // instance could match them.
                            continue;
                        }

                        foreach (MetricId metric in metrics)
                        {
                            // A child is used only for metrics that name it as their instance. A
                            // child matching several requested counters contributes one series per
                            // counter, and its name is added once per series.
                            if (metric.Instance == chitem)
                            {
                                if (childData.Value.Count > 0)
                                {
                                    foreach (IntSeries cmetric in childData.Value)
                                    {
                                        if (metric.CounterId == cmetric.Id.CounterId)
                                        {
                                            // make the data set the same with -1 in places it doesn't exist
                                            SampleInfoArray childInfo = childData.SampleInfo;
                                            int j = 0;
                                            // Walks the parent timeline with j as the position in
                                            // the child timeline. A child sample whose timestamp
                                            // rounds to the same second as the parent's is kept;
                                            // otherwise -1 and the parent's sample are inserted at
                                            // j. Example: parent times t0, t1, t2 and child values
                                            // [5,7] at t1 and t2 become [-1,5,7]. Child samples
                                            // past the parent's count stay at the end.
                                            foreach (SampleInfo info in compData.SampleInfo)
                                            {
                                                if (j < childInfo.Count)
                                                {
                                                    double timeDiff = Math.Round(((TimeSpan)(childInfo[j].Timestamp - info.Timestamp)).TotalSeconds);
                                                    if (timeDiff == 0)
                                                    {
                                                        j++;
                                                        continue;
                                                    }
                                                }
                                                // childInfo is the child's shared sample list, so
                                                // inserts made while padding one series change the
                                                // timeline seen when the next series of the same
                                                // child is walked.
                                                cmetric.Value.Insert(j, -1);
                                                childInfo.Insert(j, info);
                                                j++;
                                            }
                                            // The instance is set to the child's name so that
                                            // GetSeries can later find this series with the
                                            // MetricId that requested it.
                                            cmetric.Id.Instance = chitem;
                                            compData.Value.Append(cmetric);
                                            childNames.Add(chitem);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    entMetArr.Append(compData);

                    return entMetArr;
                }

                return null;
            }
            catch (Exception e)
            {
                VpxDebug.Assert(false, e.Message, e.StackTrace);
                Log.Trace(e.Message);
                return null;
            }
        }

        public static bool IsUptimeMetric(CounterInfo ctr)
        {
            // Compares the group and name keys, not their localized labels, so the result does not
            // depend on the UI language.
            return (ctr.GroupInfo.Key == "sys" && ctr.NameInfo.Key == "uptime");
        }

 

        /// <summary>
        /// Maps counter ids to CounterInfo in input order through the table in
        /// Globals.Vmomi.PerformanceCounters. An id missing from the table triggers a full reload
        /// from the server that replaces the table. Each id the server still lacks therefore causes
        /// another reload, and after the assertion a null is appended for it.
        /// </summary>
        public static CounterInfoArray GetCounters(
            IntArray counterIds) //IntArray
        {
            CounterInfoArray result = new CounterInfoArray(counterIds.Count);

            foreach (int id in counterIds)
            {
                if (!Globals.Vmomi.PerformanceCounters.ContainsKey(id))
                {
                    Log.Trace("Refreshing counter cache from server");
                    //reset the counter cache from the server
                    CounterInfoArray counters = Globals.Vmomi.ServiceContent.PerfManager.GetPerfCounter();
                    //populate the counter hash
                    System.Collections.Hashtable table = new System.Collections.Hashtable(counters.Count);
                    foreach (CounterInfo counter in counters)
                    {
                        table[counter.Key] = counter;
                    }
                    Globals.Vmomi.PerformanceCounters = table;
                }

                VpxDebug.Assert(Globals.Vmomi.PerformanceCounters.ContainsKey(id),
                             "Requested performance counters not returned from the server");
  
               result.Append(Globals.Vmomi.PerformanceCounters[id] as CounterInfo);
            }
            return result;
        }

        #endregion


        #region Constants

        /// <summary>
        /// Sample interval in milliseconds. MergeData and MergeSeries divide an hour by it, so it
        /// must be non-zero, and changing it resizes the merge window.
        /// </summary>
        public static int UpdateFrequency = 20000; //milliseconds //20 secs
        public static int QuickSwitchDelay = 333; // 333 millisec
        public static int ToolTipInitDelay = 200; // millisec
        public static int ToolTipShowDelay = 5000; // millisec

        /// <summary>
        /// Created with DateTimeKind.Unspecified.
        /// </summary>
        public static DateTime UnixEpochTime = new DateTime(1970, 1, 1);

        //term: supported hierarchies
        public static string[] ReservedMetricNames = new string[] {
                                        Resource.GetString("Performance.Util.CpuReservedName"),
                                        Resource.GetString("Performance.Util.MemoryReservedName"),
                                        Resource.GetString("Performance.Util.DiskReservedName"),
                                        Resource.GetString("Performance.Util.NetworkReservedName"),
                                        Resource.GetString("Performance.Util.ClusterServicesReservedName"),
                                        Resource.GetString("Performance.Util.MgmtAgentReservedName"),
                                        Resource.GetString("Performance.Util.ResourcesReservedName"),
                                        Resource.GetString("Performance.Util.SystemReservedName")
                                        };
        #endregion

        #region Classes
        /// <summary>
        /// Chart palette and grid settings held in static fields; twelve series colors are defined.
        /// </summary>
        public class DrawingConstants
        {

            public static Color[] chartColors = {Color.FromArgb(85, 92, 116), 
                                                        Color.FromArgb(197, 85, 93), 
                                                        Color.FromArgb(213, 150, 74),
                                                        Color.FromArgb(114, 123, 127), 
                                                        Color.FromArgb(124, 171, 82), 
                                                        Color.FromArgb(134, 99, 166),
                                                        Color.FromArgb(99, 147, 198), 
                                                        Color.FromArgb(239, 207, 90),
                                                        Color.FromArgb(176, 177, 178), 
                                                        Color.FromArgb(116, 79, 59),
                                                        Color.FromArgb(45, 36, 23), 
                                                        Color.FromArgb(160, 156, 146)
                                                    };

            public static Color MajorGridColor = Color.FromArgb(181, 181, 181);
            public static Color MinorGridColor = Color.FromArgb(216, 216, 216);

            //distance (# of pixels) between grid lines
            public static int MajorGridLineTol = 75; //pixels
            public static int MinorGridLineTol = 25; //pixels


        }

        /// <summary>
        /// Holds one saved view: metric category, time range, metric ids, chart type and a custom
        /// chart name that defaults to "". All fields are public and can be changed after
        /// construction.
        /// </summary>
        public class PerfViewInfo
        {
            public string mMetricCategory;
            public PerformanceView.RangeItem mRange;
            public MetricIdArray mMetrics;
            public PerformanceView.PerfChartTypes mChartType;
            public string mCustomChartName = "";

            public PerfViewInfo(
                string category,
                PerformanceView.RangeItem range,
                MetricIdArray metrics,
                PerformanceView.PerfChartTypes type,
                string customName)
            {
                mMetricCategory = category;
                mCustomChartName = customName;
                mRange = range;
                mMetrics = metrics;
                mChartType = type;
            }
        }

        /// <summary>
        /// Orders MetricGroupItem objects by group label, ignoring case under the current culture.
        /// Any other pair falls back to CaseInsensitiveComparer on the objects themselves, which
        /// needs strings or IComparable values.
        /// </summary>
        public class MetricGroupItemComparer: IComparer
        {
            #region IComparer Members

            int IComparer.Compare(object x, object y)
            {
                if(x is PerformanceView.MetricGroupItem && y is PerformanceView.MetricGroupItem)
                {
                    return (new CaseInsensitiveComparer()).Compare(((PerformanceView.MetricGroupItem)x).Group.GroupInfo.Label, 
                                                                    ((PerformanceView.MetricGroupItem)y).Group.GroupInfo.Label);
                }
                else
                {
                    return (new CaseInsensitiveComparer()).Compare(x,y);
                }
            }
            #endregion
        }



		#endregion



    }
}
