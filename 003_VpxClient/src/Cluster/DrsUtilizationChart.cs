/*
 * Configures the shared histogram control for utilization, with the same plot area and 10-to-90
 * dividers as the fairness chart but its own label and background, and can load a fixed sample
 * data set. Being this type is what makes the base class's OnPaint draw the cpu and mem legend.
 * Init must run before DoDummyData so the buckets exist when SetChartData indexes them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;


namespace VpxClient.Cluster
{
   public class DrsUtilizationChart : HistorgramChart
   {
      private Container components = null;


      public DrsUtilizationChart()
      {
         InitializeComponent();
      }


      public void Init()
      {
         // set background image
         mHorzLabel = Resource.GetString( "DrsUtilizationChart.HorzLabel" );
         mBackgroundImage = Resource.GetImage( "charts/drs-load-bg" );
         SetChartExtents( new Rectangle( new Point( 35, 21 ), new Size( 320, 77 ) ) );

         // bucket into 10%s
         FloatArray buckets = new FloatArray();
         buckets.Append( 10f );
         buckets.Append( 20f );
         buckets.Append( 30f );
         buckets.Append( 40f );
         buckets.Append( 50f );
         buckets.Append( 60f );
         buckets.Append( 70f );
         buckets.Append( 80f );
         // Any value above 90 passes every divider and falls into the final catch-all bucket the
         // base appends, so 95 is counted there.
         buckets.Append( 90f );
         // last 2 will be not visible according to scheme
         SetBuckets( buckets );
      }


      public void DoDummyData()
      {
         HistogramValueArray hvals = new HistogramValueArray();
         // Cpu counts per bucket are one each at 5 through 85, except two at 35 and four at 45,
         // plus one at 95 in the catch-all; cpu is seen first, so it takes the first bar color and
         // slot.
         hvals.AddValue( "cpu", 5 );
         hvals.AddValue( "cpu", 15 );
         hvals.AddValue( "cpu", 25 );
         hvals.AddValue( "cpu", 35 );
         hvals.AddValue( "cpu", 45 );
         hvals.AddValue( "cpu", 55 );
         hvals.AddValue( "cpu", 65 );
         hvals.AddValue( "cpu", 75 );
         hvals.AddValue( "cpu", 85 );
         hvals.AddValue( "cpu", 95 );
         hvals.AddValue( "cpu", 35 );
         hvals.AddValue( "cpu", 45 );
         hvals.AddValue( "cpu", 45 );
         hvals.AddValue( "cpu", 45 );
         // Mem counts rise 1, 2, 3, 4, 5 to a peak of 6 at 55, then fall 5, 4, 3, 2, making 6 the
         // maximum count across both ids.
         hvals.AddValue( "mem", 5 );
         hvals.AddValue( "mem", 15 );
         hvals.AddValue( "mem", 15 );
         hvals.AddValue( "mem", 25 );
         hvals.AddValue( "mem", 25 );
         hvals.AddValue( "mem", 25 );
         hvals.AddValue( "mem", 35 );
         hvals.AddValue( "mem", 35 );
         hvals.AddValue( "mem", 35 );
         hvals.AddValue( "mem", 35 );
         hvals.AddValue( "mem", 45 );
         hvals.AddValue( "mem", 45 );
         hvals.AddValue( "mem", 45 );
         hvals.AddValue( "mem", 45 );
         hvals.AddValue( "mem", 45 );
         hvals.AddValue( "mem", 55 );
         hvals.AddValue( "mem", 55 );
         hvals.AddValue( "mem", 55 );
         hvals.AddValue( "mem", 55 );
         hvals.AddValue( "mem", 55 );
         hvals.AddValue( "mem", 55 );
         hvals.AddValue( "mem", 65 );
         hvals.AddValue( "mem", 65 );
         hvals.AddValue( "mem", 65 );
         hvals.AddValue( "mem", 65 );
         hvals.AddValue( "mem", 65 );
         hvals.AddValue( "mem", 75 );
         hvals.AddValue( "mem", 75 );
         hvals.AddValue( "mem", 75 );
         hvals.AddValue( "mem", 75 );
         hvals.AddValue( "mem", 85 );
         hvals.AddValue( "mem", 85 );
         hvals.AddValue( "mem", 85 );
         hvals.AddValue( "mem", 95 );
         hvals.AddValue( "mem", 95 );
         // Heights use integer math against that maximum of 6 over the 77 px plot: mem at 55 fills
         // all 77 px, while cpu at 45 gets 77 * 4 / 6 = 51 px.
         SetChartData( hvals );
      }


      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }


      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DrsUtilizationChart));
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
         this.Name = "DrsUtilizationChart";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      }
      #endregion
   }
}
