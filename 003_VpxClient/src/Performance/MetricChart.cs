/*
 * Turns performance sample series into pixel polylines and paints them with grids, axes, time and
 * value labels, a hover value box, an optional stacked fill, and a bitmap export with a legend.
 * Init stores the counter metadata. FeedData clears the previous state and stores the metrics and
 * time range; CalculateGraphLines then has CalculateSeries build one GraphLineInfo per series in
 * data units and groups the lines by units label, and each group's NormalizeGraphPoints converts
 * its lines to pixels inside mChartRect. Points stay in pixel form, shared through
 * mGraphPointsHash, and RescalePoints, OffsetPoints and PaintOnBitmap move them in place, so
 * mChartRect and mLastSize must stay in step with them. Mouse events drive two timers that set
 * mShowToolTip and repaint, and DoPaint then draws the value box.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Vmomi;
using VirtualInfrastructure;
using VmomiSupport;
using VirtualInfrastructure.Utils;
using static Vmomi.PerformanceManager;

using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.Performance
{
	/// <summary>
	/// This control is used to graph series of data.  It contains a headers
	/// for the unit lines and the series lines.  It allows for multiple unit
	/// lines and series lines.
	/// 
	/// Currently, this control can only display upto two units. If more units need
	/// to be displayed, it would require a change in this control.
	/// 
	/// @component pcm
	/// @see PerformanceView
	/// </summary>
	public class MetricChart : UserControl
	{
      // Rectangles' Horizontal Spacing.
      const int RECT_SPACING = 100;
      /// <summary>
      /// Left and Right go to the first and second unit groups in the order they are created; every
      /// later group gets None, and DrawYAxis draws nothing for it.
      /// </summary>
      public enum YAxisLocations { Left, Right, None }
      /// <summary>
      /// Selects whether the grid and tick helpers work along the bottom edge (X, time) or the left
      /// edge (Y, values).
      /// </summary>
      public enum Axis { X, Y}

      /// <summary>
      /// Holds every line that shares one units label, so that they share one value range and one Y
      /// axis.
      /// </summary>
      public class UnitLineGroup
      {
         /// <summary>
         /// Holds GraphLineInfo objects; NormalizeGraphPoints reads element 0, so a group needs at
         /// least one line before it is normalized, and CalculateGraphLines always creates a group
         /// together with its first line.
         /// </summary>
         public ArrayList lineInfos; 
         public YAxisLocations axisLoc;

         /// <summary>
         /// Raw extremes over all lines of the group, in data units, before rounding.
         /// </summary>
         public int minValue;
         public int maxValue;

         /// <summary>
         /// The range that is actually mapped onto the chart height and labelled on the axis.
         /// </summary>
         public int roundedMax;
         public int roundedMin;

         /// <summary>
         /// Matched by plain string equality, both when grouping lines and when testing for the
         /// localized percent label.
         /// </summary>
         public string units;

         public UnitLineGroup()
         {
            lineInfos = new ArrayList(8);
         }

         /// <summary>
         /// Computes the group range and then converts every line's points to pixels in place. It
         /// must run only once on freshly built points, because a second call would scale values
         /// that are already pixels.
         /// </summary>
         public void NormalizeGraphPoints()
         {
            // Seeds the extremes from the first line so the loop needs only Min and Max; visiting
            // the first line again in the loop changes nothing.
            minValue = ((GraphLineInfo) this.lineInfos[0]).minValue;
            maxValue = ((GraphLineInfo) this.lineInfos[0]).maxValue;

            foreach(GraphLineInfo g in lineInfos)
            {
               minValue = Math.Min(g.minValue, minValue);
               maxValue = Math.Max(g.maxValue, maxValue);
            }

            // Percent groups always span 0 to 10000, whatever the data; values are kept in
            // hundredths of a percent, and ComputeLineString and DrawYTick divide by 100 for
            // display.
            if(units == Resource.GetString( "Performance.CounterUnit.Percent"))
            {
               roundedMin = 0;
               roundedMax = 10000;   // represent 100% as 10000
            }
            else
            {
               // The lower and upper bounds both come from Util.roundedNum, and the boolean
               // argument differs between the two calls.
               roundedMin = Util.roundedNum(minValue, false);
               roundedMax = Util.roundedNum(maxValue, true);

               // A wide spread pulls the axis down to zero: roundedMin 5 and roundedMax 80 give an
               // axis from 0 to 80, while 50 and 80 keep the axis at 50 to 80, close around the
               // data.
               if (roundedMax > 10 * roundedMin)
               {
                  roundedMin = 0;
               }

               // Makes the span even: 0 to 75 has span 75, so roundedMax becomes 76, and the first
               // midpoint that HorizDrawRecurse computes, (76 + 0) / 2 = 38, is exact in integer
               // arithmetic.
               int nRemainder = 0;
               Math.DivRem(roundedMax - roundedMin, 2, out nRemainder);
               if (nRemainder != 0)
               {
                  roundedMax ++;
               }
            }

            // Every line is transformed with the group's shared range, so lines in one group share
            // one vertical scale.
            foreach(GraphLineInfo g in lineInfos)
            {
               g.TransformToScreen(this.roundedMin, this.roundedMax);
            }
         }

      }
      
      /// <summary>
      /// One series on the chart. graphPoints first holds X as seconds since the range start and Y
      /// in data units, and holds pixel coordinates after TransformToScreen. skipLines marks the
      /// segments that cross a gap in the samples.
      /// </summary>
      protected class GraphLineInfo 
      {
         /// <summary>
         /// Back reference used to read ChartRect during the transform.
         /// </summary>
         public MetricChart    chart;
         public PointF[]       graphPoints;
         /// <summary>
         /// Only the keys are used: a key i means the segment from point i to point i + 1 is not
         /// drawn and ends a filled run in stacked mode.
         /// </summary>
         public Hashtable      skipLines;

         public IntSeries      series;
         /// <summary>
         /// Extremes in data units; for percent they are forced to 0 and 10000.
         /// </summary>
         public int            minValue, maxValue;
         public string         units;
         public Color          color;
         public string         instance;
         /// <summary>
         /// X position of the requested range end, in seconds from the start; TransformToScreen
         /// divides by it so the range end lands on the right edge of the chart.
         /// </summary>
         public float          lastEndTime;

         /// <summary>
         /// Maps Y linearly from seriesMin at the bottom pixel row to seriesMax at the top, and X
         /// from 0 to lastEndTime onto Left to Left + Width - 1. Example: top 15, height 101, range
         /// 0 to 100, so scale 1; the value 25 becomes 25, then 100 - 25 = 75, then 75 + 15 = 90.
         /// </summary>
         public void TransformToScreen(int seriesMin, int seriesMax)
         {
            float scaleFactorX = 1f;
            float scaleFactorY = 1f;

            // With a zero range the Y scale stays 1; every value then equals seriesMin and is
            // drawn on the bottom row.
            float valueRange = seriesMax - seriesMin;
            if(valueRange > 0.0)
            {
               Rectangle rect = chart.ChartRect;
               scaleFactorY = (rect.Height - 1) / valueRange; 
            }
            
            Rectangle rectX = chart.ChartRect;
            // Example: width 201 and lastEndTime 3600 give a scale of 200/3600, so a sample at
            // 1800 seconds lands 100 pixels right of Left.
            scaleFactorX = (float)(rectX.Width - 1)/lastEndTime;

            for (long dIndex = 0; dIndex < graphPoints.LongLength; ++dIndex)
            {
               if((graphPoints[dIndex].Y == seriesMax) || (graphPoints[dIndex].Y == seriesMin))
               {
                  graphPoints[dIndex].Y+= 0.0f;
               }
               graphPoints[dIndex].Y -= seriesMin;
               graphPoints[dIndex].Y *= scaleFactorY; 
               // Flips the axis, since screen Y grows downward and larger values must sit higher.
               graphPoints[dIndex].Y = chart.ChartRect.Height - 1 - graphPoints[dIndex].Y;   
               graphPoints[dIndex].Y += chart.ChartRect.Top;
               if(graphPoints[dIndex].Y > chart.ChartRect.Bottom)
               {
                  graphPoints[dIndex].Y += 0.0f;
               }

               graphPoints[dIndex].X *= scaleFactorX;
               graphPoints[dIndex].X += chart.ChartRect.Left;
            }
         }
      }
	   
		// Able to draw "sections" or individual lines.
		private System.ComponentModel.Container components = null;
      /// <summary>
      /// The last non-empty data passed to FeedData; null until then. DrawLegend, DrawChartInfo and
      /// the bitmap title read it.
      /// </summary>
      private EntityMetricArray mMetrics = null;
      /// <summary>
      /// Maps GetSeriesKey(series) to its GraphLineInfo. CalculateSeries checks it before building,
      /// MaxStackedPoint reads it, and RescalePoints and OffsetPoints move every point it holds.
      /// </summary>
      private Hashtable mGraphPointsHash;
      
      /// <summary>
      /// Metrics that are drawn highlighted; when it is non-null, all other lines are dimmed.
      /// </summary>
      private MetricIdArray mSelectedMetrics;

      /// <summary>
      /// Counter metadata from Init; FeedData asserts it is set, and every lookup of units and
      /// names goes through it.
      /// </summary>
      private PerfCounterData mCounterData;
      // Keep track of size to adjust graph points accordingly.
      private Size mLastSize;
      // Area of control to graph data.
      private Rectangle mChartRect;
      // Length of time to graph.
      private DateTime mLastStartTime;
      /// <summary>
      /// End of the requested range; it sets each line's lastEndTime and stops the X tick loop.
      /// </summary>
      private DateTime mLastEndTime;
      // Contains all height units and their lengths
      private ArrayList mUnitLineGroups;
      // Contains location and size of information on current metrics.
      private Rectangle mInfoRect;
      /// <summary>
      /// Cursor position in client coordinates, read again on every DoPaint.
      /// </summary>
      private Point mMousePoint;
      /// <summary>
      /// Hides the value box after its delay; DoPaint starts it whenever the box is drawn.
      /// </summary>
      private System.Timers.Timer mToolTipShowTimer;
      /// <summary>
      /// Delay after the last mouse move before the value box appears.
      /// </summary>
      private System.Timers.Timer mToolTipInitTimer;
      // Init/Show ToolTip
      private bool mInitToolTip;
      /// <summary>
      /// Gates DrawChartInfo. mInitToolTip lets the init timer turn it on only once per mouse
      /// movement.
      /// </summary>
      private bool mShowToolTip; 
      /// <summary>
      /// Chooses the tick spacing strategy in GetXInterval.
      /// </summary>
      private PerformanceView.RangeTypes mChartType;
      private int mNumNewSamples;
      /// <summary>
      /// Stacked mode only: lines in the order they were built. DoPaint fills each line down to the
      /// line before it in this list.
      /// </summary>
      private ArrayList mDrawLines;
      /// <summary>
      /// Labels consumed in order for series without an instance in stacked mode.
      /// </summary>
      private ArrayList mEntityNames;
      private bool mStackedGraph;
      /// <summary>
      /// Bold font for the bitmap title and the legend heading.
      /// </summary>
      private Font mLegendLargeFont;

		/// <summary>
		/// Builds an empty chart: the paint styles give buffered drawing and a repaint on every
		/// resize, the chart area comes from the initial size, and both tooltip timers are created.
		/// </summary>
		public MetricChart()
		{
			InitializeComponent();
         this.SetStyle(ControlStyles.DoubleBuffer, true);
         this.SetStyle(ControlStyles.ResizeRedraw,true);
         this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         mLastSize = this.Size;
         // CalculateChartRect both assigns mChartRect and returns it, so the return value can be
         // ignored here.
         CalculateChartRect(this.Size);
         mGraphPointsHash = new Hashtable();
         mDrawLines = new ArrayList();
         mUnitLineGroups = new ArrayList(4);
         mMousePoint = new Point();

         // SynchronizingObject set to the control makes the Elapsed handlers run on the UI thread,
         // so they can touch fields and call Invalidate directly.
         mToolTipInitTimer = new System.Timers.Timer(Util.ToolTipInitDelay);
         mToolTipInitTimer.SynchronizingObject = this;
         mToolTipInitTimer.Elapsed += new System.Timers.ElapsedEventHandler(mToolTipInitTimer_Elapsed);

         mToolTipShowTimer = new System.Timers.Timer(Util.ToolTipShowDelay);
         mToolTipShowTimer.SynchronizingObject = this;
         mToolTipShowTimer.Elapsed += new System.Timers.ElapsedEventHandler(mToolTipShowTimer_Elapsed);
         mLegendLargeFont = new Font("Tahoma", 10, FontStyle.Bold);
		}

      public Rectangle ChartRect
      {
         get
         {
            return mChartRect;
         }
      }

      /// <summary>
      /// Finds the plotted colour by counter id and instance across all groups; White comes back
      /// when no line matches, for example before any data has been fed.
      /// </summary>
      public Color GetLineColor(MetricId metricId)
      {
         foreach (UnitLineGroup lineGroup in mUnitLineGroups)
         {
            foreach(GraphLineInfo lineInfo in lineGroup.lineInfos)
            {
               if (lineInfo.series.Id.CounterId == metricId.CounterId &&
                  lineInfo.series.Id.Instance == metricId.Instance)
               {
                  return lineInfo.color;
               }
            }
         }
         return Color.White;
      }

      /// <summary>
      /// The setter repaints so the highlight and dimming change at once.
      /// </summary>
      public MetricIdArray SelectedMetrics
      {
         get
         {
            return mSelectedMetrics;
         }
         set
         {
            mSelectedMetrics = value;
            Invalidate();
         }
      }
      
      /// <summary>
      /// Initialization the chart.  This sets the counter data.
      /// </summary>
      /// <param name="counterData"></param>
      public void Init(PerfCounterData counterData)
      {
         mCounterData = counterData;
      }
      
      /// <summary>
      /// Feeds the data to the chart with the new metrics, time range and
      /// display options.
      /// </summary>
      /// <param name="metrics"></param>
      /// <param name="item"></param>
      /// <param name="numNewSamples"></param>
      /// <param name="stackedGraph"></param>
      /// <param name="entityNames"></param>
      public void FeedData(EntityMetricArray metrics, 
                           PerformanceView.RangeItem item,
                           int numNewSamples,
                           bool stackedGraph,
                           ArrayList entityNames)
      {   
         // Init must come first: CalculateSeries and the painting code look every counter up in
         // mCounterData.
         VpxDebug.Assert(mCounterData != null);
         // Clearing first matters because CalculateSeries reuses cached entries by key; without
         // it, points from the previous feed, already in pixels, would be returned.
         WipeData();
         // With no entities, or no samples for the first entity, the chart is emptied; the time
         // range and mMetrics keep their earlier values.
         if (metrics.Count == 0 || metrics[0].SampleInfo.Count == 0)
         {
            ClearChart();
            return;
         }
         mLastStartTime = item.Start;
         mChartType = item.RangeType;
         mLastEndTime = item.End;
         mMetrics = metrics;
         mNumNewSamples = numNewSamples;

         mStackedGraph = stackedGraph;
         mEntityNames = entityNames;

         // Stacked mode with no names gets the first entity's name, so the first series without an
         // instance has a label. The name is added to the list the caller passed in.
         if (mStackedGraph == true && mEntityNames.Count == 0)
         {
            // Add final name for overall summary
            mEntityNames.Add(VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(metrics[0].Entity));
         }

         // Lines are built and converted to pixels now; painting only reads the results.
         CalculateGraphLines();
         Invalidate();
      }
      
      /// <summary>
      /// Clears the cached lines, the groups and the stacked draw list; the time range, the metrics
      /// and the flags are kept.
      /// </summary>
      private void WipeData()
      {
         this.mGraphPointsHash.Clear();
         mUnitLineGroups.Clear();
         mDrawLines.Clear();
      }
      
      /// <summary>
      /// Clears all charts and resets field variables.
      /// </summary>
      public void ClearChart()
      {
         WipeData();
         Invalidate();
      }
      
      /// <summary>
      /// Label for an object: the inventory name of a managed entity, a localized license label for
      /// the license manager, and an empty string for anything else.
      /// </summary>
      private string GetMoLabel(ManagedObject ob)
      {
         ManagedEntity me = ob as ManagedEntity;
         if (me != null)
         {
            return VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(me);
         }
         else if (ob is LicenseManager)
         {
            return Resource.GetString("Performance.PerformanceView.License");
         }
         else
         {
            return "";
         }
      }
      
      /// <summary>
      /// Calculates each graph line in the metrics and organizes them into
      /// unit line segments.  For each series, it graphs it and checks to see if
      /// it already has a unit line segment with that unit type.  If not, it
      /// creates a new one.
      /// </summary>
      private void CalculateGraphLines()
      {
         // An exception here is asserted in debug builds and then swallowed, which can leave
         // groups only partly built or not yet normalized.
         try
         {
            if (this.mMetrics == null)
            {
               return;
            }
            
            int numMetrics = 0;
            int numNames = 0;

            foreach (EntityMetric metric in this.mMetrics)
            {
               foreach (IntSeries series in metric.Value)
               {
                  // numMetrics counts series across all entities, so the colour index keeps going
                  // from one entity to the next instead of starting over.
                  GraphLineInfo gInfo = CalculateSeries(metric, series, numMetrics++);
                  // In stacked mode each series without an instance takes the next entity name, in
                  // order. Otherwise the series instance is used, and an empty instance falls back
                  // to the first entity's label.
                  if (mStackedGraph == true && series.Id.Instance == "")
                  {
                     gInfo.instance = (string) this.mEntityNames[numNames++];
                  }
                  else
                  {
                     gInfo.instance = series.Id.Instance;
                     if (gInfo.instance == "" && this.mMetrics.Count > 0)
                     {
                        gInfo.instance = GetMoLabel(this.mMetrics[0].Entity);
                     }
                  }

                  // The first group whose units string is equal gets the line; otherwise a new
                  // group is created with this line.
                  bool bFound = false;
                  foreach(UnitLineGroup unitGroup in mUnitLineGroups)
                  {
                     if (gInfo.units == unitGroup.units)
                     {
                        bFound = true;
                        unitGroup.lineInfos.Add(gInfo);
                        break;
                     }
                  }

                  if (!bFound)
                  {
                     UnitLineGroup lineGroup = new UnitLineGroup();
                     lineGroup.units = gInfo.units;
                     lineGroup.lineInfos.Add(gInfo);
                     mUnitLineGroups.Add(lineGroup);
                     // The axis side depends only on the group's creation order. Lines in a third
                     // or later group are still scaled to their own range but get no axis or value
                     // labels.
                     switch(mUnitLineGroups.Count)
                     {
                        case 1:
                           lineGroup.axisLoc = YAxisLocations.Left;
                           break;
                        case 2:
                           lineGroup.axisLoc = YAxisLocations.Right;
                           break;
                        default:
                           lineGroup.axisLoc = YAxisLocations.None;
                           break;
                     }
                  }
               }
            }

            // Normalization waits until every line is grouped, so each group's range covers all of
            // its lines.
            foreach(UnitLineGroup group in mUnitLineGroups)
            {
               group.NormalizeGraphPoints();
            }

         }
         catch (Exception e)
         {
            VpxDebug.Assert(false, e.Message, e.StackTrace);
         }
      }
      
      /// <summary>
      /// Calculates the graph lines based on the series give.  It first checks
      /// to see if it has already calculated the points based on the series, 
      /// then graphs them.  It also calculates the min and max of the series.
      ///
      /// </summary>
      /// <param name="series"></param>
      protected GraphLineInfo CalculateSeries(EntityMetric metric, IntSeries series, int lineIndex)
      {
         // Builds a series' points in data units along with its extremes, units, colour and end
         // position, caches the result, and in stacked mode queues it for drawing. A key already
         // in the cache returns the stored object without any work.
         PointF[] graphPoints;
         
         Hashtable skipLines;
         GraphLineInfo result = null;
      
         // The counter info decides whether this is an uptime metric and which units label the
         // line gets.
         CounterInfo counterInfo = mCounterData.GetCounterInfo(series.Id.CounterId);

         // The key is the instance followed by the counter id. Since FeedData clears the cache, a
         // hit can only come from the same key appearing twice in one feed.
         if(mGraphPointsHash.Contains(GetSeriesKey(series)))
         {
            result = (GraphLineInfo) mGraphPointsHash[GetSeriesKey(series)];
            graphPoints = result.graphPoints;
         }
         else
         {
            result = new GraphLineInfo();
            graphPoints = new PointF[series.Value.Count];
            skipLines = new Hashtable();
            
            // The extremes start from the first raw value; uptime values are divided by 86400 to
            // match the Days units this line is given below.
            long min = (int) series.Value[0];
            long max = (int) series.Value[0];
            if (Util.IsUptimeMetric(counterInfo))
            {
               min = min / 86400;
               max = max / 86400;
            }
            for(int i = 0; i < series.Value.Count; ++i)
            {
               if (Util.IsUptimeMetric(counterInfo))
               {
                  graphPoints[i].Y = series.Value[i] / 86400f;
               }
               else
               {
                  graphPoints[i].Y = (float) series.Value[i];
               }
               
               // Each stacked series that has an instance is raised by the highest value at the
               // same index among the instance lines already built, so it rests on top of them.
               // This needs those earlier series to have at least i + 1 points.
               if (this.mStackedGraph == true && series.Id.Instance != "")
               {
                  // Add stacked points
                  graphPoints[i].Y += this.MaxStackedPoint(i);
               }

               // X is the number of seconds since the range start: the first point is offset from
               // mLastStartTime and each later point adds the gap from the previous sample.
               // Samples at start + 20 s and start + 40 s give X values 20 and 40.
               if (i == 0)
               {
                  TimeSpan ts = metric.SampleInfo[i].Timestamp - mLastStartTime;
                  graphPoints[i].X = (float) ts.TotalSeconds;
               }
               else
               {
                  TimeSpan ts = metric.SampleInfo[i].Timestamp - metric.SampleInfo[i-1].Timestamp;
                  // A gap of at least twice the sample interval breaks the line: with an interval
                  // of 20, a gap of 40 seconds marks segment i - 1 as skipped, while 39.4 rounds
                  // to 39 and stays connected.
                  if ((int) Math.Round(ts.TotalSeconds) >= 2*metric.SampleInfo[i].Interval)
                  {
                     skipLines.Add(i-1, false);
                  }

                  graphPoints[i].X = graphPoints[i-1].X + (float) ts.TotalSeconds;
               }
               
               // The casts to int drop fractions, so fractional uptime days count only by their
               // whole part in the extremes.
               min = Math.Min((int) graphPoints[i].Y, min);
               max = Math.Max((int) graphPoints[i].Y, max);
            }
            
            
            result.graphPoints = graphPoints;
            // Extends the X span from the last sample to the requested end: last X 3580 with the
            // end 20 seconds later gives 3600, so data that stops early does not stretch across
            // the full width.
            TimeSpan ts1 = mLastEndTime.Subtract(metric.SampleInfo[graphPoints.Length-1].Timestamp);
            result.lastEndTime = graphPoints[graphPoints.Length-1].X + (float) ts1.TotalSeconds;

            result.skipLines = skipLines;

            result.series = series;
            if (Util.IsUptimeMetric(counterInfo))
            {
               result.units = Resource.GetString("Performance.PerformanceView.Days");
            }
            else
            {
               result.units = counterInfo.UnitInfo.Label;
            }
            
            // Percent lines report the fixed range 0 to 10000 no matter what the data is, in line
            // with NormalizeGraphPoints.
            if(result.units == Resource.GetString("Performance.CounterUnit.Percent"))
            {
               result.minValue = 0;
               result.maxValue = 10000;
            }
            else
            {
               result.minValue = (int)min;
               result.maxValue = (int)max;
            }

            result.chart = this; 

            // Colours cycle through the palette by line index, modulo its length.
            result.color = Util.DrawingConstants.chartColors[lineIndex % Util.DrawingConstants.chartColors.Length];
            
            // Caching the line also exposes it to MaxStackedPoint for the series that follow.
            mGraphPointsHash.Add(GetSeriesKey(series), result);

            // Stacked drawing uses this build order, not the grouping, to pair each line with the
            // one before it.
            if (this.mStackedGraph == true)
            {
               mDrawLines.Add(result);
            }
         }

         return result;

      }

      /// <summary>
      /// Highest Y at index i over the cached lines that have an instance, or -1 when there are
      /// none. It runs while the points are still in data units, because normalization happens only
      /// after all series are built.
      /// </summary>
      private float MaxStackedPoint(int i)
      {
         float max = -1;
         foreach (GraphLineInfo info in this.mGraphPointsHash.Values)
         {
            if (info.series.Id.Instance != "")
            {
               max = Math.Max(max, info.graphPoints[i].Y);
            }
         }
         return max;
      }
      #region Painting Methods/Calculations
      /// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="e"></param>
      protected override void OnPaint(PaintEventArgs e)
      {
         // All on-screen drawing goes through PaintOnScreen, which catches and traces exceptions.
         base.OnPaint(e);
         PaintOnScreen(e.Graphics);
      }

      /// <summary>
      /// Renders the title, chart and legend into a new bitmap of bmpSize, and then restores the
      /// control's own point layout. The caller owns the returned bitmap.
      /// </summary>
      public Bitmap PaintOnBitmap(string chartTitle, string legendTitle1, string[] legendTitle2, Size bmpSize)
      {
         Graphics g;
         int locY;

         // resize the graph
         Size oldSize = this.Size;
         // The graph is drawn at the bitmap width minus 40 and half the bitmap height;
         // RescalePoints also replaces mChartRect and mLastSize with values for that size.
         Size newSize = new Size(bmpSize.Width - 40, bmpSize.Height / 2);
         RescalePoints(oldSize, newSize);
         // The chart area width is then set separately from the rescaled rectangle, to the bitmap
         // width minus RECT_SPACING.
         this.mChartRect.Width = bmpSize.Width - RECT_SPACING;
         // draw the whole image
         Bitmap bmp = new Bitmap(bmpSize.Width, bmpSize.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
         g = Graphics.FromImage(bmp);
         g.Clear(Color.White);
         int locX = 10;
         locY = 10;

         // The title becomes the given text, then " - ", then the first entity's label when there
         // is data.
         chartTitle += " - ";
         if (this.mMetrics != null)
         {
            chartTitle += GetMoLabel(this.mMetrics[0].Entity);
         }
         g.DrawString(chartTitle,mLegendLargeFont, Brushes.Black, locX, locY);
         locY = locY + 30;
         // RescalePoints placed the points for its own chart top, so they move down with the top
         // below the title, and back up after drawing.
         int titleOffset = locY - mChartRect.Y;
         // Example: after rescaling, the chart top is 15 and locY is 40, so every point moves down
         // by 25 to stay in line with the chart area, which also moves to 40.
         OffsetPoints(titleOffset);
         mChartRect.Y = locY;

         DoPaint(g);
         // The legend starts 10 pixels below the chart, whose height is half the bitmap.
         locY = mChartRect.Y + bmpSize.Height / 2 + 10;
         DrawLegend(g, locY, legendTitle1, legendTitle2);

         // The Graphics is disposed here; the bitmap itself is returned.
         g.Dispose();

         // resize back
         OffsetPoints(-titleOffset);
         // The offset must be undone before rescaling back, so the points return to the control's
         // own chart top.
         RescalePoints(newSize, oldSize);
         // Puts mChartRect back to the layout for the control's current size.
         CalculateChartRect(this.Size);

         return bmp;
      }

      /// <summary>
      /// Draws the heading, a column header row from the first four legendTitle2 entries, and one
      /// row per series in mMetrics order, with columns at x = 10, 90, 300 and 600. Any exception
      /// is traced and ends the legend early.
      /// </summary>
      private void DrawLegend(Graphics g, int locY, string legendTitle1, string[] legendTitle2)
      {
         int i = 0;
         int k = 0;
         Pen pen1 = new Pen(Brushes.Black);

         try
         {
            g.DrawString(legendTitle1, mLegendLargeFont, Brushes.Black, 10, locY);
            i++;

            Font font1 = new Font("Tahoma", mLegendLargeFont.Size, FontStyle.Regular);

            // Rows are placed from locY by counter i: the header row sits at locY + 24, and series
            // rows at locY + (i + 1) * 18, so the first one is at locY + 54.
            int lineY = locY + (i+1) * 12;
            g.DrawString(legendTitle2[0], font1, Brushes.Black, 10, lineY);
            g.DrawString(legendTitle2[1], font1, Brushes.Black, 90, lineY);
            g.DrawString(legendTitle2[2], font1, Brushes.Black, 300, lineY);
            g.DrawString(legendTitle2[3],  font1, Brushes.Black, 600, lineY); 
            i++;

            // k follows the entity index, so a series without an instance is labelled with its own
            // entity.
            foreach(EntityMetric metric in this.mMetrics)
            {
               foreach (IntSeries series in metric.Value)
               {
                  MetricId mId = series.Id;
                  CounterInfo info = mCounterData.GetCounterInfo(mId.CounterId);
                  // Colour is matched by counter and instance, so the swatch matches the plotted
                  // line.
                  Color fillColor = GetLineColor(mId);

                  string strInstance;
                  if (mId.Instance == "")
                  {
                     strInstance = GetMoLabel(mMetrics[k].Entity);
                  }
                  else
                  {
                     strInstance = mId.Instance;
                  }
                  string strCounterName = info.NameInfo.Label;
                  string strUnits = info.UnitInfo.Label;

                  lineY = locY + (i+1) * 18;
                  Rectangle lineRect = new Rectangle(15, lineY + 2, 14, 14);

                  using (var fillBrush = new SolidBrush(fillColor))
                  {
                     g.FillRectangle(fillBrush, lineRect);
                     g.DrawRectangle(pen1, lineRect);
                  }

                  g.DrawString(strInstance, this.Font, Brushes.Black, 90, lineY);
                  g.DrawString(strCounterName, this.Font, Brushes.Black, 300, lineY);
                  g.DrawString(strUnits, this.Font, Brushes.Black, 600, lineY);
                  i++;
               }
               k++;
            }

         }
         catch (Exception e)
         {
            Log.Trace(e.ToString());
         }
         finally
         {
            pen1.Dispose();
         }
      }

		/// <summary>
		/// Paints the chart on Screen with the calculated points.
      /// 
		/// </summary>
		private void PaintOnScreen(Graphics g)
		{
         // The background is cleared to white before DoPaint; exceptions are traced rather than
         // thrown out of the paint event.
         try
         {
            g.Clear(Color.White);
            DoPaint(g);
         }
         catch(Exception e)
         {
            Log.Trace(e.ToString());
         }
      }

      /// <summary>
      /// Paints the background grid, then the axes and labels for each group, then the lines, and
      /// finally the hover value box. Each step reads only state prepared by FeedData and the mouse
      /// handlers.
      /// </summary>
      private void DoPaint(Graphics g)
      {
         try
         {
            // With no data only the empty grid appears.
            if (mUnitLineGroups.Count == 0)
            {
               DrawXGrid(g);
               DrawYGrid(g);
            }

            // The X axis, its title and the time ticks need a time range, so they are drawn only
            // when groups exist.
            if (mUnitLineGroups.Count > 0)
            {
               DrawXAxis(g);
               DrawXUnits(g);
               HorizontalTickDraw(g, null, null, GetTimeTolerance(g), Axis.X);
            }

            DrawYGrid(g);

            // Each group draws its own axis, units title and value ticks; groups with axis None
            // get only the units title and ticks.
            foreach(UnitLineGroup group in mUnitLineGroups)
            {
               DrawYAxis(g, group);
               DrawYUnits(g, group);
               HorizontalTickDraw(g, null, group, Util.DrawingConstants.MajorGridLineTol, Axis.Y);
            } 

            if(mStackedGraph == true)
            {
               // The first line, and any line without an instance, is filled down to the chart
               // bottom. A line without an instance sets first again, so the next instance line
               // also fills to the bottom; every other line fills down to the line just before it
               // in mDrawLines.
               bool first = true;
               for(int j = 0; j < mDrawLines.Count; j++)
               {
                  GraphLineInfo line = (GraphLineInfo)mDrawLines[j];
                  // Draw first line or the graph for an individual host or lun
                  if (first == true ||
                     line != null && line.series.Id.Instance == "")
                  {
                     if (line.series.Id.Instance == "")
                     {
                        first = true;
                     }
                     else
                     {
                        first = false;
                     }
                     PaintStackedLine(g, line, null, j);
                  }
                  else
                  {
                     PaintStackedLine(g, (GraphLineInfo)mDrawLines[j], (GraphLineInfo)mDrawLines[j-1], j);
                  }
               }
            }
            else
            {
               // In non-stacked mode lines are drawn group by group in insertion order, with a
               // running index.
               int lineNumber = 0;
               // Draw all the lines on the control
               foreach(UnitLineGroup unitGroup in mUnitLineGroups)
               {
                  foreach (GraphLineInfo line in unitGroup.lineInfos)
                  {
                     PaintLine(g, line, lineNumber++);
                  }
               }
            }

            // Draw Information for specific metrics
            mMousePoint = this.PointToClient( new Point(Control.MousePosition.X, Control.MousePosition.Y) );
            // The box appears only while the cursor is inside the chart area, data exists, and the
            // init timer has turned on mShowToolTip; starting the show timer hides it again after
            // its delay.
            if (mChartRect.Contains(mMousePoint)  &&  mUnitLineGroups.Count > 0 && mShowToolTip == true)
            {
               DrawChartInfo(g);
               mToolTipShowTimer.Start();
            }
         }
         catch (Exception e)
         {
            Log.Trace(e);
         }
      }
      
      /// <summary>
      /// Draws information on the graph being viewed.  This includes the time stamp
      /// of the point and the values for that time stamp.
      /// </summary>
      /// <param name="g"></param>
      private void DrawChartInfo(Graphics g)
      {
         // Finds the sample index nearest the cursor's X and the lines near its Y, sizes a box to
         // fit them, and places it at the cursor, moved left or up when it would not fit. It
         // returns early when no line qualifies.
         int lineIndex = 0;
         int infoLines;
         int yPos = 0;
         string timestamp = "dummy";
         Pen forPen = new Pen(Color.Black);

         try
         {        
            ArrayList closestLines = new ArrayList();
            Point startPos = new Point();
            infoLines = 30;

            // The index comes from the first line of the first group and is used for every line.
            lineIndex = this.GetGraphXPosition();
            // yPos is filled with the box width (widest row plus 15) through the ref parameter.
            this.ComputeClosestInfoLines(g, lineIndex, closestLines, ref yPos);
            if (closestLines.Count == 0)
            {
               return;
            }
            // Height is 30 pixels plus one font height per row: three rows at a font height of 13
            // give 69 pixels.
            infoLines = infoLines + (closestLines.Count * (int)this.Font.GetHeight());
            int boxWidth = 300;

            // The fit test uses a fixed width of 300; when that does not fit, the box is moved
            // left by its measured width.
            if (this.mMousePoint.X + boxWidth <= mChartRect.Width)
            {
               startPos.X = this.mMousePoint.X;
            }
            else
            {
               startPos.X = this.mMousePoint.X - yPos;
            }

            // When the box would pass the chart bottom, it is drawn above the cursor instead.
            if (this.mMousePoint.Y + infoLines <= this.mChartRect.Height)
            {
               startPos.Y = this.mMousePoint.Y;
            }
            else
            {
               startPos.Y = this.mMousePoint.Y - infoLines;
            }

            this.mInfoRect = new Rectangle(startPos.X, startPos.Y, yPos, infoLines);

            // A translucent beige fill, so the lines stay visible behind the box.
            Color fillColor = Color.FromArgb(RECT_SPACING, Color.Beige);

            using (var fillBrush = new SolidBrush(fillColor))
            {
               g.FillRectangle(fillBrush, this.mInfoRect);
            }

            g.DrawRectangle(forPen, this.mInfoRect);

            // The first entity's timestamp at this index is shown as the time for every line in
            // the box.
            timestamp = mMetrics[0].SampleInfo[lineIndex].Timestamp.ToString();
            g.DrawString(timestamp, this.Font,
               Brushes.Black, this.mInfoRect.X + 10, this.mInfoRect.Y + 10);
            this.DrawClosestInfoLines(g, lineIndex, closestLines);
         }

         finally
         {
            forPen.Dispose();
         }
      }

      /// <summary>
      /// Finds the index of the sample point closest to the mouse position
      /// on the horizontal axis.
      /// </summary>
      /// <returns></returns>
      private int GetGraphXPosition()
      {
         // Scans the reference line for the first point whose X is not left of the cursor,
         // stopping at the last point, and then steps back one when the previous point is closer.
         // Example: X values 100, 120 and 140 with the cursor at 125 stop at 140; 15 is farther
         // than 5, so index 1 is returned. Errors give -1.
         try
         {
            int index = 0;
            if (mUnitLineGroups != null)
            {
               GraphLineInfo line = (GraphLineInfo)((UnitLineGroup)mUnitLineGroups[0]).lineInfos[0];
               // The loop bound leaves index on the last point when the cursor is right of every
               // sample.
               for (index = 0; index < line.graphPoints.Length - 1; index++)
               {
                  if (!(line.graphPoints[index].X < mMousePoint.X))
                  {
                     break;
                  }
               }
               if (index > 0 &&
                  Math.Abs((int)line.graphPoints[index].X - mMousePoint.X) > Math.Abs((int)line.graphPoints[index - 1].X - mMousePoint.X))
               {
                  index--;
               }
            }
            return index;
         }
         catch (Exception e)
         {
            VpxDebug.Assert(false, e.Message, e.StackTrace);
            Log.Trace(e.ToString());
            return -1;
         }
      }

      /// <summary>
      /// 
      /// </summary>
      /// <param name="g"></param>
      /// <param name="i"></param>
      /// <param name="closestLines"></param>
      /// <param name="width"></param>
      /// <returns></returns>
      private int ComputeClosestInfoLines(Graphics g, int i, ArrayList closestLines, ref int width)
      {
         // Fills closestLines and, through width, the box width. In stacked mode it keeps the
         // single line whose point at index i is nearest above the cursor, which is the band the
         // cursor is in. Otherwise it takes up to five lines, in group order, that lie within 250
         // pixels vertically.
         const int InitialDist = 250;
         int closestDist;
         int distance;
         int lineWidth;
         int maxLineWidth;
         string lineInfo;
         try
         {
            closestDist = 0;
            lineWidth = 0;
            maxLineWidth = 0;
            lineInfo = "";

            // A positive distance means the line's point is above the cursor, because screen Y
            // grows downward; on a tie the first line found is kept.
            if(mStackedGraph)
            {
               closestDist = 10000;
               foreach(UnitLineGroup lineGroup in mUnitLineGroups)
               {
                  foreach (GraphLineInfo line in lineGroup.lineInfos)
                  {
                     distance = this.mMousePoint.Y - (int)line.graphPoints[i].Y;
                     if (distance <= closestDist && distance > 0)
                     {
                        if (distance == closestDist)
                        {
                           if (closestLines.Count==0)
                           {
                              closestLines.Add(line);
                           }
                        }
                        else
                        {
                           closestDist = distance;
                           closestLines.Clear();
                           closestLines.Add(line);
                        }		
                     }		
                  }
               }
            }
            else
            {
               // Non-stacked mode does not sort by distance: the first five lines within range are
               // taken.
               closestDist = InitialDist;
               foreach(UnitLineGroup lineGroup in mUnitLineGroups)
               {
                  foreach (GraphLineInfo line in lineGroup.lineInfos)
                  {
                     if (closestLines.Count >= 5)
                     {
                        break;
                     }

                     distance = Math.Abs((int)line.graphPoints[i].Y - mMousePoint.Y);
                     if (distance <= closestDist)
                     {
                        closestLines.Add(line);
                     }
                  }
               }
            }

            // Each row's text is measured with the same format that DrawInfoLine uses, so the box
            // fits its widest row.
            foreach (GraphLineInfo line in closestLines)
            {
               if (line.series.Value.Count > i)
               {
                  lineInfo = ComputeLineString(line.series.Id, (int)line.series.Value[i], line.instance);
               }
               lineWidth = (int) g.MeasureString(lineInfo, this.Font).Width;
               if (lineWidth > maxLineWidth)
               {
                  maxLineWidth = lineWidth;
               }
            }
            // 15 pixels are added to the widest row for the colour swatch and margin.
            width = maxLineWidth + 15; 

         }
         catch (Exception e)
         {
            VpxDebug.Assert(false, e.Message, e.StackTrace);
            Log.Trace(e.ToString());
            return -1;
         }
         return closestDist;
      }

      /// <summary>
      /// Formats one box row from the counter name, the instance, a display value and units.
      /// Negative values produce the localized "not available" format.
      /// </summary>
      private string ComputeLineString(MetricId mId, int val, string instanceName)
      {
         CounterInfo info = this.mCounterData.GetCounterInfo(mId.CounterId);
            
         if (val < 0)
         {
            return String.Format(Resource.GetString("Performance.MetricChart.LabelInstanceNameNA"),
               info.NameInfo.Label, instanceName); 
         }

         double convertedVal;
         string units = "";
         // Percent values are stored in hundredths, so 4567 is shown as 45.67.
         if (info.UnitInfo.Key == "percent")
         {
            convertedVal = val/100d;
            units = info.UnitInfo.Label;
         }
         else if (Util.IsUptimeMetric(info))
         {
            // Uptime values are divided by 86400 to give days, the same conversion as the plotted
            // line, so 172800 is shown as 2.
            convertedVal = (val/86400f);
            units = Resource.GetString("Performance.PerformanceView.Days");
         }
         else
         {
            convertedVal = val;
            units = info.UnitInfo.Label;
         }

         // The localized format receives the name, instance, converted value and units in that
         // order.
         return String.Format(Resource.GetString("Performance.MetricChart.LabelInstanceNameLabel"),
            info.NameInfo.Label, instanceName, convertedVal, units);
      }
      
      /// <summary>
      /// Numbers the rows consecutively and, outside stacked mode, marks each line's sample with a
      /// 6-pixel dot. Lines without a value at index i are traced and do not use up a row number.
      /// </summary>
      private void DrawClosestInfoLines(Graphics g, int i, ArrayList closestLines)
      {
         int counter = 0;
         using (var pen = new Pen(Brushes.Black))
         {
            foreach (GraphLineInfo line in closestLines)
            {
               // set circle fill color
               Color fillColor = this.GetLineColor(line.series.Id);

               if (line.series.Value.Count > i)
               {
                  // counter advances only for drawn rows, so the rows stay contiguous in the box.
                  this.DrawInfoLine(g, pen, line.series.Id, (int) line.series.Value[i], counter++, line.instance, fillColor);

                  // DO not draw circle for a stacked line.
                  if (!this.mStackedGraph)
                  {
                     // graphPoints are already in pixels, so the dot is centred on the plotted
                     // sample.
                     PointF p = new PointF(line.graphPoints[i].X, line.graphPoints[i].Y);

                     using (var fillBrush = new SolidBrush(fillColor))
                     {
                        g.FillEllipse(fillBrush, p.X - 3, p.Y - 3, 6, 6);
                     }
                  }
               }
               else
               {
                  Log.Trace("Counter " + line.series.Id.CounterId + " for " + line.series.Id.Instance
                     + "has missing data points.");
               }
            }
         }
      }
      
      /// <summary>
      /// Draws one row: the text 20 pixels in from the box's left edge, and an 8-pixel swatch 10
      /// pixels in.
      /// </summary>
      private void DrawInfoLine(Graphics g, Pen p, MetricId mId, int val, int no, string instanceName, Color fillColor)
      {
         try
         {
            string lineString = this.ComputeLineString(mId, val, instanceName);
            // Rows start two 12-pixel steps below the box top, so row 0 sits at +24, under the
            // timestamp at +10.
            g.DrawString(lineString, this.Font,
               Brushes.Black, this.mInfoRect.X + 20, this.mInfoRect.Y + (no + 2) * 12);

            Rectangle rect = new Rectangle(this.mInfoRect.X + 10, this.mInfoRect.Y + ((no + 2) * 12) + 2, 8, 8);

            using (var fillBrush = new SolidBrush(fillColor))
            {
               g.FillRectangle(fillBrush, rect);
               g.DrawRectangle(p, rect);
            }
         }
         catch(Exception e)
         {
            VpxDebug.Assert(false, e.Message, e.StackTrace); 
            Log.Trace(e.ToString());
         }
      }
      
      /// <summary>
      /// Determine how big the 'tolerance' of the drawing lines is based on the
      /// length of the time string to display.
      /// </summary>
      /// <param name="g"></param>
      /// <returns></returns>
      private int GetTimeTolerance(Graphics g)
      {
         // The width of the range-start time label plus 10 pixels; X segments shorter than this
         // are not split further, which keeps major time lines about one label width apart.
         return (int) g.MeasureString(Util.GetTimeString(this.mLastStartTime, 
            this.mLastEndTime, this.mLastStartTime), 
            this.Font).Width+10;
      }
      
      /// <summary>
      /// Paints the line on chart with certain colors and breaks if
      /// </summary>
      /// <param name="g"></param>
      /// <param name="line"></param>
      /// <param name="lineIndex"></param>
      protected void PaintLine(Graphics g, GraphLineInfo line, int lineIndex)
      {
         // Draws a line's segments between consecutive points, leaving out the skipped ones. A
         // selected line gets a 2-pixel pen; when a selection exists, the other lines are faded
         // and drawn at 1.2 pixels; with no selection every line is 1 pixel.
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         bool bInside = false;
         // A line is selected when any selected metric has the same counter id and instance.
         if(this.mSelectedMetrics != null)
         {
            foreach(MetricId mId in this.mSelectedMetrics)
            {
               if (line.series.Id.CounterId == mId.CounterId &&
                  line.series.Id.Instance == mId.Instance)
               {
                  bInside = true;
                  break;
               }
            }
         }

         Color penColor = line.color;
         float penWidth = 1f;
         if (bInside)
         {
            penWidth = 2f;
         }
         else if(mSelectedMetrics != null)
         {
            // desaturate the selected
            penColor = Color.FromArgb(0x66, penColor.R, penColor.G, penColor.B);
            penWidth = 1.2f;
         }

         Pen forPen = new Pen(penColor, penWidth);

         try
         {
            // Clipping to the chart area stops points outside the range from drawing over the axes
            // and labels.
            g.SetClip(this.mChartRect);

            for(int i = 0; i < line.graphPoints.Length - 1; ++i)
            {
               if(line.skipLines.ContainsKey(i) == false)
               { 
                  g.DrawLine(forPen, line.graphPoints[i], line.graphPoints[i+1]);
               }
            }
            // Clipping and smoothing are reset because later drawing uses the same Graphics.
            g.ResetClip();
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
         }
         finally
         {
            forPen.Dispose();
         }
      }
      
      /// <summary>
      /// Paints the stacked line on chart with certain colors and breaks if the program
      /// determines that there should be.
      /// </summary>
      /// <param name="g"></param>
      /// <param name="line"></param>
      /// <param name="prevLine"></param>
      /// <param name="lineIndex"></param>
      protected void PaintStackedLine(Graphics g, GraphLineInfo line, GraphLineInfo prevLine, int lineIndex)
      {
         // Outlines the line and fills polygons between it and either the chart bottom (prevLine
         // null) or prevLine, with one polygon for each run of samples between gaps. The fill
         // alpha is 120, 255 when selected, and 70 when dimmed by another selection.
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         bool bInside = false;
         if(this.mSelectedMetrics != null)
         {
            foreach(MetricId mId in this.mSelectedMetrics)
            {
               if (line.series.Id.CounterId == mId.CounterId &&
                  line.series.Id.Instance == mId.Instance)
               {
                  bInside = true;
                  break;
               }
            }
         }


         Color penColor = line.color;
         float penWidth = 1f;
         int brushAlpha = 120;
         if (bInside)
         {
            penWidth = 2f;
            brushAlpha = 255;
         }
         else if(mSelectedMetrics != null)
         {
            // desaturate the selected
            penColor = Color.FromArgb(0x66, penColor.R, penColor.G, penColor.B);
            penWidth = 1.2f;
            brushAlpha = 70;
         }
         
         PointF[] points;
         // With no previous line, n points need n + 2 vertices (two bottom corners); with one,
         // they need 2n (the line forward, then prevLine backward).
         if (prevLine == null)
         {
            // 2 extra points for bottom axis
            points = new PointF[line.graphPoints.Length + 2];
         }
         else
         {
            //2*numPoints - 2 extra points for bottom axis.
            points = new PointF[2 * line.graphPoints.Length];
         }

         try
         {
            Pen forPen = new Pen(penColor, penWidth);
            try
            {
               g.SetClip(this.mChartRect);
               int i = 0;
               // index into points
               int k = 0;
               // contains most recent correct point index not at end
               int prevStretch = 0;

               // Walks the segments. The first segment of a run adds its start anchor and records
               // prevStretch; each drawn segment adds its left point; a skipped segment closes the
               // run.
               for(k = 0; k < line.graphPoints.Length - 1; ++k)
               {
                  if(line.skipLines.ContainsKey(k) == false)
                  { 
                     // Example with no previous line, four points and no gaps: bottom under p0,
                     // then p0, p1, p2, and after the loop p3 and bottom under p3, which is six
                     // vertices, n + 2.
                     if(i == 0)
                     {
                        if (prevLine == null)
                        {
                           points[i++] = new PointF(line.graphPoints[k].X, mChartRect.Bottom);
                        }
                        else
                        {
                           points[i++] = prevLine.graphPoints[k];
                        }
                        // prevStretch remembers where the run began, so closing against prevLine
                        // walks back only to the point after it; the start anchor already covers
                        // that point.
                        prevStretch = k;
                     }
                     g.DrawLine(forPen, line.graphPoints[k], 
                        line.graphPoints[k+1]);
                     points[i++] = line.graphPoints[k];
                  }
                  else
                  {
                     // A gap at k ends the run at point k, closes the polygon down to the bottom
                     // or back along prevLine, fills it, and starts a fresh buffer sized for the
                     // points that remain.
                     points[i++] = line.graphPoints[k];
                     if (prevLine == null)
                     {
                        points[i++] = new PointF(line.graphPoints[k].X, mChartRect.Bottom);
                     }
                     else
                     {
                        // Example with a previous line, four points and no gaps: prev0, p0, p1,
                        // p2, p3, then prev3, prev2 and prev1 going back, which is eight vertices,
                        // 2n.
                        for(int j = k; j > prevStretch; --j)
                        {
                           points[i++] = prevLine.graphPoints[j];
                        }
                     }


                     // Only the vertices actually collected are passed to FillPolygon, not the
                     // unused tail of the buffer.
                     PointF[] temp = new PointF[i];
                     for(int tempIndex = 0; tempIndex < i; ++tempIndex)
                     {
                        temp[tempIndex] = points[tempIndex];
                     }

                     using (var fillBrush = new SolidBrush(Color.FromArgb(brushAlpha, penColor.R, penColor.G, penColor.B)))
                     {
                        g.FillPolygon(fillBrush, temp);
                     }
                     i = 0;
                     if (prevLine == null)
                     {
                        points = new PointF[line.graphPoints.Length - k + 1];
                     }
                     else
                     {
                        points = new PointF[2 * (line.graphPoints.Length - k - 1)];
                     }
                  }
               }

               // After the loop, k is the last index; the last run is closed with the same anchors
               // as a gap.
               points[i++] = line.graphPoints[k];
               if (prevLine == null)
               {
                  points[i++] =  new PointF(line.graphPoints[k].X, mChartRect.Bottom);
               }
               else
               {
                  for (int j = k; j > prevStretch; --j)
                  {
                     points[i++] = prevLine.graphPoints[j];
                  }
               }

               using (var fillBrush = new SolidBrush(Color.FromArgb(brushAlpha, penColor.R, penColor.G, penColor.B)))
               {
                  g.FillPolygon(fillBrush, points);
               }

               g.ResetClip();
               g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            }
            finally
            {
               forPen.Dispose();
            }
         }
         catch(Exception e)
         {
            VpxDebug.Assert(false, e.Message, e.StackTrace); 
            Log.Trace(e.ToString());
         }
      }
      
      /// <summary>
      /// Vertical grid lines across the chart: a dense minor set first, then major lines spaced by
      /// the time-label width over them.
      /// </summary>
      protected void DrawXGrid(Graphics g)
      {
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

         using (var pen = new Pen(Util.DrawingConstants.MinorGridColor))
         {
            this.HorizontalLineDraw(g, pen, Util.DrawingConstants.MinorGridLineTol, Axis.X);
         }

         using (var pen = new Pen(Util.DrawingConstants.MajorGridColor))
         {
            this.HorizontalLineDraw(g, pen, this.GetTimeTolerance(g), Axis.X);
         }
      }
      
      /// <summary>
      /// Horizontal grid lines from bisecting the left edge: minor lines first, then major lines,
      /// which are drawn over them.
      /// </summary>
      private void DrawYGrid(Graphics g)
      {
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         using (var pen = new Pen(Util.DrawingConstants.MinorGridColor))
         {
            this.HorizontalLineDraw(g, pen, Util.DrawingConstants.MinorGridLineTol, Axis.Y);
         }
         using (var pen = new Pen(Util.DrawingConstants.MajorGridColor))
         {
            this.HorizontalLineDraw(g, pen, Util.DrawingConstants.MajorGridLineTol, Axis.Y);
         }
      }
      
      /// <summary>
      /// Picks the edge to bisect: the left edge for Axis.Y, which gives horizontal lines, and the
      /// bottom edge for Axis.X, which gives vertical lines. Passing zero values and no group means
      /// only lines are drawn, with no labels.
      /// </summary>
      private void HorizontalLineDraw(Graphics g, Pen pen, int tolerance, Axis axis)
      {
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
         Point pt1;
         Point pt2;
         if (axis == Axis.Y)
         {
            pt1 = new Point(mChartRect.Left, mChartRect.Top);
            pt2 = new Point(mChartRect.Left, mChartRect.Bottom);
         }
         else
         {
            pt1 = new Point(mChartRect.Left, mChartRect.Bottom);
            pt2 = new Point(mChartRect.Right, mChartRect.Bottom);	
         }

         this.HorizDrawRecurse(g, pen, tolerance, 0, 0, null, pt1, pt2, true, false, axis);
         g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
      }

      /// <summary>
      /// Value labels for a group (Y) or time ticks with vertical grid lines (X). The pen may be
      /// null in the Y case, because HorizDrawRecurse is called with drawLines false.
      /// </summary>
      private void HorizontalTickDraw(Graphics g, Pen pen, UnitLineGroup group, int tolerance, Axis axis)
      {
         Point pt1;
         Point pt2;

         long minVal = 0;
         long maxVal = 0;

         long startTime = 0;
         // Percent groups are labelled from minValue and maxValue (0 and 10000); other groups use
         // the rounded range.
         if (axis == Axis.Y)
         {
            pt1 = new Point(mChartRect.Left, mChartRect.Top);
            pt2 = new Point(mChartRect.Left, mChartRect.Bottom);
            minVal = group.minValue;
            maxVal = group.maxValue;
            if(group.units != 
               Resource.GetString("Performance.CounterUnit.Percent"))
            {
               minVal = group.roundedMin;
               maxVal = group.roundedMax;
            }
            // A group whose label maximum is 0 gets no midpoint labels.
            if(maxVal != 0)
            {
               this.HorizDrawRecurse(g, pen, tolerance, (int)minVal, (int)maxVal, group, pt1, pt2, false, true, axis);
            }
         }
         else
         {
            // Time ticks run from a rounded start time, one realDiff of time per xInterval of
            // pixels: a major tick and line when far enough from the last one, and minor lines at
            // half steps.
            pt1 = new Point(mChartRect.Right, mChartRect.Bottom);
            pt2 = new Point(mChartRect.Left, mChartRect.Bottom); 
            Point gridPt1 = new Point(pt1.X, mChartRect.Top);
            Point gridPt2 = new Point(pt2.X, mChartRect.Top);

            pen = new Pen(Util.DrawingConstants.MajorGridColor);
            Pen minorPen = new Pen(Util.DrawingConstants.MinorGridColor);

            int rightLimit = mChartRect.X + mChartRect.Width;
            bool drewTick = false;
            DateTime tickTime = mLastStartTime;
            TimeSpan realDiff = new TimeSpan();
            //Divide the entire time period into 12 sections.
            double xInterval = this.GetXInterval(ref tickTime, ref realDiff);
            // Example: width 600 gives xInterval 50 and halfInterval 25.
            int halfInterval = (int)Math.Round(xInterval/2.0);

            
            // minVal is set from the tick start here but not read later in this branch.
            startTime = tickTime.Ticks;
            minVal = startTime;
            g.DrawLine(pen, pt1, gridPt1);
            g.DrawLine(pen, pt2, gridPt2);
            Point currentPt = pt2;
            Point minorPt = pt2;
            Point gridPt = new Point(currentPt.X - Util.DrawingConstants.MajorGridLineTol, currentPt.Y);
            Point lastGridMinorPt = new Point();

            // The first tick is offset by the fraction of one step between the range start and the
            // rounded tick time: a Current range starting at 10:03 rounds to 10:05 with a 5-minute
            // step, so the offset is 50 × 2/5 = 20 pixels.
            double pixelTime = xInterval * (((double)tickTime.Subtract(mLastStartTime).Ticks)/((double)realDiff.Ticks) );

            double nextPtX = pt2.X + pixelTime;
            currentPt.X = (int)Math.Round(nextPtX);
            gridPt2.X = currentPt.X;
            // A minor line before the first tick appears only when that offset is more than half a
            // step and the line would sit at least the minor tolerance from the left.
            if (pixelTime > halfInterval)
            {
               // Draw the half interval only if it is between Mirror grid and Main grid
               if (currentPt.X - halfInterval >= (Util.DrawingConstants.MinorGridLineTol))
               {
                  g.DrawLine(minorPen, new Point(currentPt.X - halfInterval,  currentPt.Y), new Point(gridPt2.X - halfInterval,  gridPt2.Y) );
                  lastGridMinorPt.X = currentPt.X - halfInterval;
               }
            }

            // Runs until the tick time reaches the range end or the position passes the right edge
            // of the chart area.
            while((startTime < mLastEndTime.Ticks) && (currentPt.X < rightLimit))
            {
               drewTick = false;	
               // At this point the tick interval is a major one 
               if((currentPt.X - gridPt.X) >= Util.DrawingConstants.MajorGridLineTol)
               {
                  // A major tick is drawn only when at least MajorGridLineTol pixels separate it
                  // from the previous major tick; otherwise the time label is left out.
                  DrawXTick(g, new DateTime(startTime), currentPt);
                  g.DrawLine(pen, currentPt, gridPt2);
                  gridPt.X = currentPt.X;
                  drewTick = true;
                  lastGridMinorPt.X = currentPt.X;

               }
               // Minor positions are accumulated in floating point and rounded each time, so
               // rounding does not drift across many steps.
               double nextMinorX = nextPtX + xInterval/2.0;
               minorPt.X = currentPt.X + halfInterval;
               gridPt2.X = minorPt.X;
               // When no major tick was drawn, a minor line takes its place, provided it stays the
               // minor tolerance away from the previous line and right of the left edge.
               if (drewTick == false && minorPt.X - lastGridMinorPt.X >= Util.DrawingConstants.MinorGridLineTol && ((minorPt.X - halfInterval) > pt2.X))
               {
                  g.DrawLine(minorPen, new Point(minorPt.X - halfInterval,  currentPt.Y), new Point(gridPt2.X - halfInterval,  gridPt2.Y));
                  lastGridMinorPt.X = minorPt.X - halfInterval;
               }
               // Minor lines are drawn at half steps up to the next major position, each at least
               // MinorGridLineTol from the last one and left of rightLimit.
               while (minorPt.X <= (currentPt.X + xInterval) )
               {
                  // this is the minor tick interval.  so only draw a minor tick for this interval
                  if (minorPt.X - lastGridMinorPt.X >= Util.DrawingConstants.MinorGridLineTol && (minorPt.X < rightLimit) )
                  {
                     g.DrawLine(minorPen ,new Point(minorPt.X, minorPt.Y),new Point(gridPt2.X, gridPt2.Y));
                     lastGridMinorPt.X = minorPt.X;
                  }
                  nextMinorX += xInterval / 2.0;
                  minorPt.X = (int)Math.Round(nextMinorX);
                  gridPt2.X = minorPt.X;
               }

               // Time and position advance together, so each major tick is realDiff later than the
               // one before it.
               startTime += realDiff.Ticks;
               nextPtX += xInterval;
               currentPt.X = (int)Math.Round(nextPtX);
               gridPt2.X = currentPt.X;
            }
         }
      }

      /// <summary>
      /// Returns the pixel step for twelve equal sections of the chart width, and sets tspan to the
      /// time per step and roundedTime to the first tick time. roundedTime is left unchanged when
      /// the start already sits on the boundary. Any other range type leaves both unchanged and
      /// returns -1.
      /// </summary>
      private double GetXInterval(ref DateTime roundedTime, ref TimeSpan tspan)
      {
         DateTime tempTime;
         double xInterval = -1;
         switch(mChartType)
         {
            // Current ranges use fixed 5-minute steps, and the start is rounded up to the next
            // multiple of five minutes: 10:03 becomes 10:05.
            case PerformanceView.RangeTypes.Current:
               xInterval = (double)(mChartRect.Width) / 12;
               tspan = new TimeSpan(0, 0, 5, 0);
               tempTime = new DateTime(mLastStartTime.Year, mLastStartTime.Month, mLastStartTime.Day, mLastStartTime.Hour,
                  mLastStartTime.Minute - (mLastStartTime.Minute % 5), 0, 0);
               if (!tempTime.Equals(mLastStartTime))
               {
                  roundedTime = tempTime.AddMinutes(5);
               }
               break;
            case PerformanceView.RangeTypes.Historical:
            case PerformanceView.RangeTypes.Custom:
               xInterval = (double)(mChartRect.Width) / 12;
               // Historical and custom ranges divide the span into twelve; a 6-hour range gives a
               // 30-minute step.
               tspan = new TimeSpan((long)((this.mLastEndTime.Ticks - this.mLastStartTime.Ticks)/12.0));
               // The boundary used for the first tick grows with the step: five minutes, the hour,
               // a 12-hour block, the day, or the next midnight.
               if (tspan < new TimeSpan(0, 5, 0))
               {
                  tempTime = new DateTime(mLastStartTime.Year, mLastStartTime.Month, mLastStartTime.Day, mLastStartTime.Hour,
                     mLastStartTime.Minute - (mLastStartTime.Minute % 5), 0, 0);
                  if (!tempTime.Equals(mLastStartTime))
                  {
                     // Dividing ticks by 600000000 gives whole minutes, because a TimeSpan tick is
                     // 100 nanoseconds; the result is passed to Util.roundedNum before it is
                     // added.
                     int roundTo = Util.roundedNum(tspan.Ticks/600000000, true);
                     roundedTime = tempTime.AddMinutes(roundTo);
                  }
               }
               else if (tspan < new TimeSpan(2, 0, 0))
               {
                  tempTime = new DateTime(mLastStartTime.Year, mLastStartTime.Month, mLastStartTime.Day, mLastStartTime.Hour,
                     0, 0, 0);
                  if (!tempTime.Equals(mLastStartTime))
                  {
                     int roundTo = Util.roundedNum(tspan.Ticks/600000000, true);
                     roundedTime = tempTime.AddMinutes(roundTo);
                  }
               }
               else if (tspan < new TimeSpan(12, 0, 0))
               {
                  tempTime = new DateTime(mLastStartTime.Year, mLastStartTime.Month, mLastStartTime.Day, mLastStartTime.Hour - (mLastStartTime.Hour % 12),
                     0, 0, 0);
                  if (!tempTime.Equals(mLastStartTime))
                  {
                     // Dividing by 36000000000 gives whole hours in the same way.
                     int roundTo = Util.roundedNum(tspan.Ticks/36000000000, true);
                     roundedTime = tempTime.AddHours(roundTo);
                  }
               }
               else if (tspan < new TimeSpan(2, 0, 0, 0))
               {
                  tempTime = new DateTime(mLastStartTime.Year, mLastStartTime.Month, mLastStartTime.Day, 0,
                     0, 0, 0);
                  if (!tempTime.Equals(mLastStartTime))
                  {
                     int roundTo = Util.roundedNum(tspan.Ticks/36000000000, true);
                     roundedTime = tempTime.AddHours(roundTo);
                  }
               }
               else if (tspan < new TimeSpan(30, 0, 0, 0))
               {
                  tempTime = new DateTime(mLastStartTime.Year, mLastStartTime.Month, mLastStartTime.Day, 0,
                     0, 0, 0);
                  if (!tempTime.Equals(mLastStartTime))
                  {
                     roundedTime = tempTime.AddDays(1);
                  }
               }
               else
               {
                  // For steps of 30 days or more, the anchor is worked out from the start of the
                  // start time's year.
                  tempTime = new DateTime(mLastStartTime.Year, 1, 1, 0, 0, 0);
                  if (!tempTime.Equals(mLastStartTime))
                  {
                     roundedTime = tempTime.AddMonths(1);
                  }

               }
               break;
         }
         return xInterval;
      }
      
      /// <summary>
      /// Controls the recursion of the unit lines and the series lines.
      /// </summary>
      /// <param name="g"></param>
      /// <param name="pen"></param>
      /// <param name="tol"></param>
      /// <param name="minVal"></param>
      /// <param name="maxVal"></param>
      /// <param name="group"></param>
      /// <param name="pt1"></param>
      /// <param name="pt2"></param>
      /// <param name="drawLines"></param>
      /// <param name="drawTicks"></param>
      private void HorizDrawRecurse(Graphics g, Pen pen, int tol, long minVal, long maxVal, 
         UnitLineGroup group, Point pt1, Point pt2, bool drawLines, bool drawTicks, Axis axis)
      {
         // end recursion if distance between two points is less than the set tolerance
         if(Util.Distance(pt1, pt2) < tol)
         {
            return;
         }
         
         // Draws at both ends of the segment when drawLines is set, labels the midpoint when
         // drawTicks is set and the half segment is at least tol long, and then recurses on both
         // halves. It stops on segments shorter than tol, so lines and labels end up about tol
         // apart.
         Point rightLine1;
         Point rightLine2;
         if (axis == Axis.Y)
         {
            rightLine1 = new Point(mChartRect.Right, pt1.Y);
            rightLine2 = new Point(mChartRect.Right, pt2.Y);
         }
         else
         {
            rightLine1 = new Point(pt1.X, mChartRect.Top);
            rightLine2 = new Point(pt2.X, mChartRect.Top);
         }

         // pt1 carries maxVal and pt2 carries minVal, so on the Y axis the top of the left edge is
         // the maximum value.
         Point midp = Util.MiddlePoint(pt1, pt2);

         // The value is halved along with the segment: a range of 0 to 100 labels 50 first, then
         // 75 and 25 on the next level.
         long midpVal = (maxVal + minVal)/2;

         //Recursive case
         if (drawLines)
         {
            // The ends connect across to the opposite edge (the right edge for Y, the top for X),
            // which forms the grid lines.
            g.DrawLine(pen, pt1, rightLine1);
            g.DrawLine(pen, pt2, rightLine2);
         }

         if (drawTicks && (Util.Distance(pt1, midp) >= tol))
         {
            if (axis == Axis.Y)
            {
               if (group.axisLoc == YAxisLocations.Left)
               {
                  DrawYTick(g, group, midpVal, midp);
               }
               else
               {

                  // Groups on the right axis place their labels on the right edge at the same
                  // height.
                  DrawYTick(g, group, midpVal, new Point(mChartRect.Right, midp.Y));
               }
            }
            else
            {
               DrawXTick(g, new DateTime(midpVal), midp);
            }
         }

         // The upper half (pt1 to the midpoint) keeps the larger values and the lower half keeps
         // the smaller ones.
         HorizDrawRecurse(g, pen, tol, midpVal, maxVal, group, pt1, midp, drawLines, drawTicks, axis);
         HorizDrawRecurse(g, pen, tol, minVal, midpVal, group, midp, pt2, drawLines, drawTicks, axis);
      }
      
      protected void DrawXAxis(Graphics g)
      {
         Point pt1 = new Point(mChartRect.Left, mChartRect.Bottom);
         Point pt2 = new Point(mChartRect.Right, mChartRect.Bottom);
         g.DrawLine(System.Drawing.Pens.Black, pt1, pt2);
      }
      
      /// <summary>
      /// A 5-pixel tick under the point, with the formatted time centred 10 pixels below it.
      /// </summary>
      protected void DrawXTick(Graphics g, DateTime time, Point location)
      {
         Point p1 = new Point(location.X, location.Y + 5);
         string timeInfo = 
            Util.GetTimeString(this.mLastStartTime, 
                               this.mLastEndTime, 
                               time);
         Point p2 = new Point(location.X - (int)g.MeasureString(timeInfo, this.Font).Width/2, location.Y + 10);
         g.DrawLine(Pens.Black, location, p1);
         g.DrawString(timeInfo, this.Font, Brushes.Black, p2.X, p2.Y);
      }
      
      protected void DrawXUnits(Graphics g)
      {
         Font font = new Font(this.Font,  FontStyle.Bold);

         string strTimeTitle = string.Format(Resource.GetString("Performance.MetricChart.TimeParams")); 
         // The title is centred under the chart area, 30 pixels below its bottom.
         PointF loc = new PointF( (mChartRect.Left + mChartRect.Right - g.MeasureString(strTimeTitle, font).Width) / 2,
            (float)mChartRect.Bottom + 30);
  
         g.DrawString(strTimeTitle, font, Brushes.Black, loc);
      }
      
      /// <summary>
      /// Draws the Y-Axis for the specific line.  This method allows for multiple
      /// Y-Axes. (Only two have been seen at once so far.)
      /// </summary>
      /// <param name="g"></param>
      /// <param name="lineGroup"></param>
      protected void DrawYAxis(Graphics g, UnitLineGroup lineGroup)
      {
         Point pt1, pt2;
         // Left and Right axes lie on the matching edge of the chart area; a group with None gets
         // no axis and no end labels.
         if (lineGroup.axisLoc == YAxisLocations.Left)
         {
            pt1 = new Point(mChartRect.Left, mChartRect.Bottom);
            pt2 = new Point(mChartRect.Left, mChartRect.Top);
         }
         else if(lineGroup.axisLoc == YAxisLocations.Right)
         {
            pt1 = new Point(mChartRect.Right, mChartRect.Bottom);
            pt2 = new Point(mChartRect.Right, mChartRect.Top);
         }
         else
         {
            return;
         }
         g.DrawLine(Pens.Black, pt1, pt2);
         // The bottom end is labelled with roundedMin; the top end gets roundedMax only when the
         // group's raw values are not all equal.
         this.DrawYTick(g, lineGroup, lineGroup.roundedMin, pt1);
         if (lineGroup.maxValue - lineGroup.minValue > 0)
         {
            this.DrawYTick(g, lineGroup, lineGroup.roundedMax, pt2);
         }
         else
         {
            // A flat MHz group for a host system gets a fixed top label of 2800.
            if (lineGroup.units.Equals("MHz") && this.mMetrics[0].Entity is HostSystem)
            {
               this.DrawYTick(g, lineGroup, 2800, pt2);
            }
         }
      }
      
      protected void DrawYTick(Graphics g, UnitLineGroup lineGroup, long num, Point location)
      {
         Point p1;
         Point p2;
         string axisNum = "";
         // decides format for the the value.
         if (lineGroup.units == Resource.GetString("Performance.CounterUnit.Percent"))
         {
            // Percent labels are divided by 100, so 10000 is shown as 100.
            axisNum = (num/100f).ToString();
         }
         else
         {
            axisNum = num.ToString();
         }

         // Left-axis ticks point 5 pixels into the chart with the text to the right. Right-axis
         // ticks point left, and the text is measured so that its right end stops 10 pixels short
         // of the axis.
         if(lineGroup.axisLoc == YAxisLocations.Left)
         {
            p1 = new Point(location.X + 5, location.Y);
            p2 = new Point(location.X + 10, location.Y - this.Font.Height / 2);
         }
         else 
         {
            p1 = new Point(location.X - 5, location.Y);
            p2 = new Point(location.X - 10, location.Y - this.Font.Height / 2);
            p2.X = p2.X - Convert.ToInt32(g.MeasureString(axisNum, this.Font).Width);
         }

         g.DrawLine(Pens.Black, location, p1);


         // A translucent white backing behind the text keeps labels readable over the grid and the
         // lines.
         using (var fillBrush = new SolidBrush(Color.FromArgb(175, 255, 255, 255)))
         {
            g.FillRectangle(fillBrush, p2.X, p2.Y, g.MeasureString(axisNum, this.Font).Width, g.MeasureString(axisNum, this.Font).Height);
         }
         g.DrawString(axisNum, this.Font, Brushes.Black, p2.X, p2.Y);

      }
      
      protected void DrawYUnits(Graphics g, UnitLineGroup lineGroup)
      {
         StringFormat format = new StringFormat();
         Font font = new Font(this.Font,  FontStyle.Bold);

         format.FormatFlags = StringFormatFlags.DirectionVertical;

         // The text is drawn vertically, so its measured width is its height on screen, and it is
         // centred along the chart height.
         int heightLength = (int)g.MeasureString(lineGroup.units, font).Width;
         // Left groups put the title 2 pixels from the control edge; every other group puts it 5
         // pixels right of the chart area.
         if(lineGroup.axisLoc == YAxisLocations.Left)
         {
            g.DrawString(lineGroup.units, 
               font, 
               Brushes.Black, 
               2,
               (mChartRect.Top + mChartRect.Bottom - heightLength) / 2,
               format);
         }
         else
         {
            g.DrawString(lineGroup.units, 
               font, 
               Brushes.Black, 
               mChartRect.Right + 5,
               (mChartRect.Top + mChartRect.Bottom - heightLength) / 2,
               format);
         }
      }
	
		/// <summary>
		/// Rescales the chart and scales the points according to the new size.
		/// </summary>
		/// <param name="e"></param>
      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);

         // Rescaling happens only on a real size change; ResizeRedraw already repaints on each
         // resize.
         if(mLastSize != this.Size)
         {
            RescalePoints(mLastSize, this.Size);
            Invalidate();
         }
      }
	
		/// <summary>
		/// Rescales the points from the old size to the new size.
		/// </summary>
		/// <param name="oldSize"></param>
		/// <param name="newSize"></param>
		private void RescalePoints(Size oldSize, Size newSize)
      {
         // Scales every cached point from the old chart area to the new one, keeping the chart
         // origin fixed. Example: width 540 to 1080 gives an X factor of 2, so a point 100 pixels
         // right of Left moves to 200.
         Rectangle oldRect = CalculateChartRect(oldSize);
         Rectangle newRect = CalculateChartRect(newSize);
         // When the new chart area has zero width or height, the points and mLastSize are left as
         // they were, so a later resize scales from the last usable size.
         if (newRect.Height == 0 || newRect.Width == 0)
         {
            return;
         }
         float xFactor = (float)newRect.Width/(float)oldRect.Width;
         float yFactor = (float)newRect.Height/(float)oldRect.Height;

         // Both CalculateChartRect calls overwrite mChartRect, so the loop uses the new
         // rectangle's Left and Top, which are 30 and 15 for every size.
         foreach(GraphLineInfo gInfo in mGraphPointsHash.Values)
         {
            for (int i = 0; i < gInfo.graphPoints.Length; i++)
            {
               //transform to 0 offset for faster computation
               gInfo.graphPoints[i].X -= this.mChartRect.Left;
					
               gInfo.graphPoints[i].X *= xFactor;

               //transform back to something that can be read on the control
               gInfo.graphPoints[i].X += this.mChartRect.Left;

               //transform to 0 offset for faster computation
               gInfo.graphPoints[i].Y -= this.mChartRect.Top;

               gInfo.graphPoints[i].Y *= yFactor;

               //transform back to something that can be read on the control
               gInfo.graphPoints[i].Y += this.mChartRect.Top;
            }
         }

         // Saving the new size and rectangle makes the next call scale from this layout.
         mLastSize = newSize;
         mChartRect = newRect;
      }
      
      /// <summary>Moves every point down by offset pixels.</summary>
      private void OffsetPoints(int offset)
      {
         // Moves every cached point down by offset pixels, or up when it is negative. mChartRect
         // is not changed, so the caller must move it to match.
         foreach (GraphLineInfo gInfo in mGraphPointsHash.Values)
         {
            for (int i = 0; i < gInfo.graphPoints.Length; i++)
            {
               gInfo.graphPoints[i].Y += offset;
            }
         }
      }

      private Rectangle CalculateChartRect(Size size)
      {
         // Leaves 30 pixels on the left, 15 on top, 30 on the right and 45 at the bottom: a 600 ×
         // 300 control gives (30, 15, 540, 240). The result is both stored in mChartRect and
         // returned.
         int locationChange = 30;
         mChartRect = new Rectangle(0, 0, size.Width, size.Height);

         mChartRect.X += locationChange;
         mChartRect.Y += locationChange/2;

         mChartRect.Width  -= locationChange*2;
         mChartRect.Height -= locationChange*2;
         return mChartRect;
      }
      
      private string GetSeriesKey(IntSeries series)
      {
         // The cache key is the instance string followed by the counter id.
         return series.Id.Instance + series.Id.CounterId;
      }

      #endregion



      /// <summary>
      /// Disposes the designer components when called from Dispose.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }


      #region OnMouse Events
      /// <summary>
      /// Each move restarts the init timer, so the box waits until the cursor rests. Clearing
      /// mInitToolTip lets the next Elapsed show it, and the repaint redraws a visible box at the
      /// new cursor position.
      /// </summary>
      private void OnMouseMove(object sender, MouseEventArgs e)
      {
         // If on chart area, start the initializeToolTips timer
         // that after a default amount of time, activates the timer
         // to init the tool tip.
         mToolTipInitTimer.Stop();
         mInitToolTip = false;
         mToolTipInitTimer.Start();

         Invalidate();
      }

      /// <summary>
      /// Leaving the control stops both timers and clears the flag, so the next paint draws no box.
      /// </summary>
      private void OnMouseLeave(object sender, EventArgs e)
      {
         mToolTipInitTimer.Stop();
         mToolTipShowTimer.Stop();
         mShowToolTip = false;
      }

      /// <summary>
      /// The init timer is not stopped here and keeps firing; the mInitToolTip guard lets only its
      /// first Elapsed after a mouse move show the box.
      /// </summary>
      private void mToolTipInitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
      {
         if (mInitToolTip == false)
         {
            mShowToolTip = true;
            mInitToolTip = true;
            Invalidate();
         }
      }
      /// <summary>
      /// Stops the timer and hides the box; the repaint removes it from the screen.
      /// </summary>
      private void mToolTipShowTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
      {
         mToolTipShowTimer.Stop();
         mShowToolTip = false;
         Invalidate();
      }

      #endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MetricChart));
			// 
			// MetricChart
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "MetricChart";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

         this.MouseMove += new MouseEventHandler(OnMouseMove);
         this.MouseLeave += new EventHandler(OnMouseLeave);
      }
		#endregion
	}
}
