/*
 * Sets up the shared histogram control with a fairness label, background image, plot area and
 * dividers 10 to 90, and can fill it with sample data; Init must run before DoDummyData, since
 * SetChartData indexes the buckets that SetBuckets builds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;


namespace VpxClient.Cluster
{
   public class DrsFairnessChart : VpxClient.Cluster.HistorgramChart
   {
      private Container components = null;


      public DrsFairnessChart()
      {
         InitializeComponent();
      }


      public void Init()
      {
         // set background image
         mHorzLabel = Resource.GetString( "DrsFairnessChart.HorzLabel" );
         mBackgroundImage = Resource.GetImage( "charts/drs-fairness-bg" );
         // Bars grow up from y 98 to at most y 21, and the horizontal label is drawn at y 98 + 25
         // = 123.
         SetChartExtents( new Rectangle( new Point( 35, 21 ), new Size( 320, 77 ) ) );

         // bucket into 10%s
         FloatArray buckets = new FloatArray();
         // Nine dividers plus the catch-all bucket the base appends give ten buckets of 320 / 10 =
         // 32 px each; a value equal to a divider counts in that divider's bucket.
         buckets.Append( 10f );
         buckets.Append( 20f );
         buckets.Append( 30f );
         buckets.Append( 40f );
         buckets.Append( 50f );
         buckets.Append( 60f );
         buckets.Append( 70f );
         buckets.Append( 80f );
         buckets.Append( 90f );
         // last 2 buckets will be invisible according to scheme
         SetBuckets( buckets );
      }


      public void DoDummyData()
      {
         HistogramValueArray hvals = new HistogramValueArray();

         Random rand = new Random();

         // gaussian ish
         for ( int i = 0; i < 20; ++i )
         {
            // A small denominator can lift the ratio out of the first bucket: 4000 / 100 = 40
            // lands in the bucket ending at 40.
            float cpu = (float) rand.Next( 5000 ) / (float) rand.Next( 50000 );
            float mem = (float) rand.Next( 5000 ) / (float) rand.Next( 50000 );
            hvals.AddValue( "cpu", cpu );
            hvals.AddValue( "mem", mem );
         }
         // All of 1, 5 and .1 are at most 10, so these 50 values per id fill the first bucket and
         // push the maximum count to at least 50.
         for ( int i = 0; i < 30; ++i )
         {
            hvals.AddValue( "cpu", 1 );
            hvals.AddValue( "mem", 1 );
         }
         for ( int i = 0; i < 10; ++i )
         {
            hvals.AddValue( "cpu", 5 );
            hvals.AddValue( "mem", 5 );
         }
         for ( int i = 0; i < 10; ++i )
         {
            hvals.AddValue( "cpu", .1f );
            hvals.AddValue( "mem", .1f );
         }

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
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DrsFairnessChart));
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
         this.Name = "DrsFairnessChart";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      }
      #endregion
   }
}
