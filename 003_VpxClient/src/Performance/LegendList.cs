/*
 * Shows the legend rows of a performance chart and keeps their statistics cells current. Init must
 * be called first to attach the PerformanceView, which supplies chart line colours and counter
 * info. While a row is drawn, column 0 gets a colour swatch that ties the row to its chart line.
 * UpdateMetricList is called with new data and rewrites the latest, max, min and average cells of
 * every row whose metric matches.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using Vim = Vmomi;

namespace VpxClient.Performance
{
   /// <summary>
   /// The list view that displays legend of a perf chart.
   /// </summary>
   public class LegendList : ListViewEx
   {
      private System.ComponentModel.Container components;
      /// <summary>
      /// Set only by Init and null until then, so drawing column 0 or calling UpdateMetricList
      /// before Init dereferences null.
      /// </summary>
      private PerformanceView mPerfView = null;

      public LegendList()
      {
         InitializeComponent();
      }

      /// <summary>
      /// initialize properties
      /// </summary>
      public void Init(PerformanceView perfView)
      {
         mPerfView = perfView;
      }

      /// <summary>
      /// Draw the sub item
      /// </summary>
      protected override void DoDrawSubItem(Graphics g, ListViewItem item, 
         Rectangle rcItem, ListViewItem.ListViewSubItem subItem, 
         Rectangle rcSubItem, int col, int offsetItem)
      {
         // The base draws the cell first, so the swatch below is painted over it.
         base.DoDrawSubItem(g, item, rcItem, subItem, rcSubItem, 
            col, offsetItem);
         
         // Only column 0 gets a swatch; other columns show just what the base draws.
         if(col == 0)
         {
            // Every item's tag must hold a MetricId, or this cast throws.
            Vim.PerformanceManager.MetricId id = 
               (Vim.PerformanceManager.MetricId)GetItemTag(item);
            Color color = mPerfView.Chart.GetLineColor(id);
            using(SolidBrush sb = new SolidBrush(color))
            {
               // A 10x10 square set 7px right and 2px down inside the cell; for a cell at (100,20)
               // it spans (107,22) to (117,32), outlined in black.
               g.FillRectangle(sb, rcSubItem.Left + 7, 
                  rcSubItem.Top + 2, 10, 10);
               g.DrawRectangle(Pens.Black, rcSubItem.Left + 7, 
                  rcSubItem.Top + 2, 10, 10);
            }
         }
      }

      /// <summary>
      /// Update the value of cur/min/max/avg cell while processing perf data
      /// </summary>
      public void UpdateMetricList(
         Vim.PerformanceManager.MetricIdArray metrics, 
         Vim.PerformanceManager.EntityMetricArray mCurrentData)
      {
         ListView.ListViewItemCollection items = Items;
         foreach(ListViewItem item in items)
         {
            Vim.PerformanceManager.MetricId id = 
               (Vim.PerformanceManager.MetricId)GetItemTag(item);
            foreach(Vim.PerformanceManager.MetricId counter in metrics)
            {
               // Rows match by instance and counter id, not by reference; if several entries
               // match, each rewrites the cells and the last one wins.
               if(counter.Instance == id.Instance && 
                  counter.CounterId == id.CounterId)
               {
                  Vim.PerformanceManager.CounterInfo info = 
                     mPerfView.CounterData.GetCounterInfo(counter.CounterId);
                  bool rateIsZeroMetric = false;

                  // Uptime counters set the flag that the Util helpers receive as their last
                  // argument.
                  if(Util.IsUptimeMetric(info))
                  {
                     rateIsZeroMetric = true;
                  }

                  TextObject obj = GetObject(item.SubItems[4]) as TextObject;
                  // Each helper also receives the text of column 3 alongside the data.
                  string str = Util.GetSeriesLatest(counter,
                     mCurrentData, item.SubItems[3].Text, rateIsZeroMetric);
                  // Both the TextObject's first entry and the sub-item text are written, and only
                  // when the value changed, so they stay in step.
                  if(obj.TextList[0] != str)
                  {
                     obj.TextList[0] = str;
                     item.SubItems[4].Text = str;
                  }

                  // Columns 5, 6 and 7 follow the same pattern for max, min and average.
                  obj = GetObject(item.SubItems[5]) as TextObject;
                  str = Util.GetSeriesMax(counter, 
                     mCurrentData, item.SubItems[3].Text, rateIsZeroMetric);
                  if(obj.TextList[0] != str)
                  {
                     obj.TextList[0] = str;
                     item.SubItems[5].Text = str;
                  }

                  obj = GetObject(item.SubItems[6]) as TextObject;
                  str = Util.GetSeriesMin(counter, 
                     mCurrentData, item.SubItems[3].Text, rateIsZeroMetric);
                  if(obj.TextList[0] != str)
                  {
                     obj.TextList[0] = str;
                     item.SubItems[6].Text = str;
                  }

                  obj = GetObject(item.SubItems[7]) as TextObject;
                  str = Util.GetSeriesAverage(counter,
                     mCurrentData, item.SubItems[3].Text, 
                     rateIsZeroMetric);
                  if(obj.TextList[0] != str)
                  {
                     obj.TextList[0] = str;
                     item.SubItems[7].Text = str;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Only creates an empty components container.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }
   }
}
